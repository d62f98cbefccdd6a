/*
 * Holds process-wide multi-data-source match settings in one lazily created shared instance. A
 * preference flag and a separate permission flag combine into the effective MultiDataSourceMatch
 * value, and changing the preference raises UseMultiDataSourceMatchChanged.
 * SetUseMultiDataSourceMatchOnMatch snapshots that effective value until the next Reset or Set.
 */
using System;

namespace GardeLio.DataMatch.DataMatch
{
	public class GlobalMatchOptions
	{
		public static GlobalMatchOptions Current
		{
			get
			{
				// The unlocked check skips locking once the instance exists; the second check
				// inside the lock stops two threads that both saw null from building two
				// instances.
				if (_current == null)
				{
					lock (_lockObject)
					{
						if (_current == null)
						{
							_current = new GlobalMatchOptions();
						}
					}
				}
				return _current;
			}
		}

		private static volatile GlobalMatchOptions _current = null;
		private static object _lockObject = new object();


		private bool _useMultiDataSourceMatch;
		private bool _canUseMultiDataSourceMatch;
		private bool _useMultiDataSourceMatchOnMatch;
		private bool _useMultiDataSourceMatchOnMatchInitialized;



		private GlobalMatchOptions()
		{
			_useMultiDataSourceMatch = false;
			_canUseMultiDataSourceMatch = false;
			_useMultiDataSourceMatchOnMatch = false;
			_useMultiDataSourceMatchOnMatchInitialized = false;
		}

		public bool UseMultiDataSourceMatch
		{
			get { return _useMultiDataSourceMatch; }
			set
			{
				// Assigning the current value again raises no event.
				if (_useMultiDataSourceMatch != value)
				{
					_useMultiDataSourceMatch = value;
					OnUseMultiDataSourceMatchChanged();
				}
			}
		}

		public bool CanUseMultiDataSourceMatch
		{
			get { return _canUseMultiDataSourceMatch; }
			set { _canUseMultiDataSourceMatch = value; }
		}

		public bool MultiDataSourceMatch
		{
			// Both flags must be true; a preference of true with no permission yields false.
			get { return _useMultiDataSourceMatch && _canUseMultiDataSourceMatch; }
		}

		public void ResetUseMultiDataSourceMatchOnMatch()
		{
			_useMultiDataSourceMatchOnMatch = false;
			_useMultiDataSourceMatchOnMatchInitialized = false;
		}

		public void SetUseMultiDataSourceMatchOnMatch()
		{
			// This is a copy, so later flag changes leave it unchanged.
			_useMultiDataSourceMatchOnMatch = MultiDataSourceMatch;
			_useMultiDataSourceMatchOnMatchInitialized = true;
		}

		public bool UseMultiDataSourceMatchOnMatch
		{
			get { return _useMultiDataSourceMatchOnMatch; }
		}

		public event EventHandler UseMultiDataSourceMatchChanged;

		private void OnUseMultiDataSourceMatchChanged()
		{
			if (UseMultiDataSourceMatchChanged != null)
			{
				EventHandler handler = UseMultiDataSourceMatchChanged;
				if (handler != null) handler(this, EventArgs.Empty);
			}
		}


	}
}
