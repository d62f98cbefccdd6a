using System;
using System.Runtime.InteropServices;
using System.Collections;
using BrivoRia.Core.Licensing;

namespace cymetix.email
{
	/// <summary>
	/// Email helpers commonly available to all applications.
	/// </summary>
	public static class EmailHelper
	{
		/// <summary>
		/// Opens an MAPI-based email message and sends the call to the default DataMatch support address.
		/// </summary>
		public static void EmailSupport()
		{
			// Assign the method parameters from related classes.
			var supportEmail = Registration.EmailSupport;
			string subject = "DataMatch support";
			string body = "";
			
			// Create and display the message.
			new MapiMailMessage(subject, body)
				{
					// The collection initializer calls RecipientCollection.Add(string), so the
					// support address is a To recipient with no display name.
					Recipients = {supportEmail}
				}.ShowDialog();
			Console.ReadLine();
		}
	}

	/// <summary>
	/// Represents a message recipient.
	/// </summary>
	public class Recipient
	{
		/// <summary>
		/// The recipient's email address.
		/// </summary>
		public string Address;

		/// <summary>
		/// The recipient's display name.  May be <c>null</c>.
		/// </summary>
		public string DisplayName;

		/// <summary>
		/// The type of the recipient.
		/// </summary>
		/// <remarks>
		/// The default is <see cref="MapiMailMessage.RecipientType.To"/>.
		/// </remarks>
		public MapiMailMessage.RecipientType RecipientType =
			MapiMailMessage.RecipientType.To;

		/// <summary>
		/// Creates a new <c>Recipient</c>.
		/// </summary>
		/// <param name="address">
		/// The recipient's email address.
		/// </param>
		public Recipient(string address)
		{
			Address = address;
		}

		/// <summary>
		/// Creates a new <c>Recipient</c>.
		/// </summary>
		/// <param name="address">
		/// The recipient's email address.
		/// </param>
		/// <param name="displayName">
		/// The recipient's display name.
		/// </param>
		public Recipient(string address, string displayName)
		{
			Address = address;
			DisplayName = displayName;
		}

		/// <summary>
		/// Creates a new <c>Recipient</c>.
		/// </summary>
		/// <param name="address">
		/// The recipient's email address.
		/// </param>
		/// <param name="recipientType">
		/// The type of the recipient.
		/// </param>
		public Recipient(
			string address,
			MapiMailMessage.RecipientType recipientType)
		{
			Address = address;
			RecipientType = recipientType;
		}

		/// <summary>
		/// Creates a new <c>Recipient</c>.
		/// </summary>
		/// <param name="address">
		/// The recipient's email address.
		/// </param>
		/// <param name="displayName">
		/// The recipient's display name.
		/// </param>
		/// <param name="recipientType">
		/// The type of the recipient.
		/// </param>
		public Recipient(
			string address,
			string displayName,
			MapiMailMessage.RecipientType recipientType)
		{
			Address = address;
			DisplayName = displayName;
			RecipientType = recipientType;
		}

		internal MapiMailMessage.MAPIHelperInterop.MapiRecipDesc
			GetInteropRepresentation()
		{
			var descriptor =
				new MapiMailMessage.MAPIHelperInterop.MapiRecipDesc();
			// With no display name, the address is passed as Name and Address is left unset. With
			// a display name, both fields are filled.
			if (DisplayName == null)
			{
				descriptor.Name = Address;
			}
			else
			{
				descriptor.Name = DisplayName;
				descriptor.Address = Address;
			}
			// The enum's numeric value is passed unchanged as the MAPI recipient class, so the
			// enum values must match those class numbers.
			descriptor.RecipientClass = (int) RecipientType;
			return descriptor;
		}
	}

	/// <summary>
	/// Represents a collection of message recipients.
	/// </summary>
	public class RecipientCollection : CollectionBase
	{
		/// <summary>
		/// Adds a recipient to the collection.
		/// </summary>
		public void Add(Recipient value)
		{
			// CollectionBase stores plain objects. Only Recipient instances are added, so the
			// indexer's cast always succeeds.
			List.Add(value);
		}

		/// <summary>
		/// Creates and adds a recipient to the collection.
		/// </summary>
		/// <param name="address">
		/// The recipient's email address.
		/// </param>
		public void Add(string address)
		{
			Add(new Recipient(address));
		}

		/// <summary>
		/// Creates and adds a recipient to the collection.
		/// </summary>
		/// <param name="address">
		/// The recipient's email address.
		/// </param>
		/// <param name="displayName">
		/// The recipient's display name.
		/// </param>
		public void Add(string address, string displayName)
		{
			Add(new Recipient(address, displayName));
		}

		/// <summary>
		/// Creates and adds a recipient to the collection.
		/// </summary>
		/// <param name="address">
		/// The recipient's email address.
		/// </param>
		/// <param name="recipientType">
		/// The type of the recipient.
		/// </param>
		public void Add(string address,
			MapiMailMessage.RecipientType recipientType)
		{
			Add(new Recipient(address, recipientType));
		}

		/// <summary>
		/// Creates and adds a recipient to the collection.
		/// </summary>
		/// <param name="address">
		/// The recipient's email address.
		/// </param>
		/// <param name="displayName">
		/// The recipient's display name.
		/// </param>
		/// <param name="recipientType">
		/// The type of the recipient.
		/// </param>
		public void Add(string address,
			string displayName, MapiMailMessage.RecipientType recipientType)
		{
			Add(new Recipient(address, displayName, recipientType));
		}

		/// <summary>
		/// Returns the recipient at the indicated position.
		/// </summary>
		public Recipient this[int index]
		{
			get
			{
				return (Recipient) List[index];
			}
		}

		internal InteropRecipientCollection GetInteropRepresentation()
		{
			return new InteropRecipientCollection(this);
		}

        #region Nested type: InteropRecipientCollection

        /// <summary>
        /// Holds a contiguous unmanaged array of MapiRecipDesc, one per recipient, to pass to MAPI.
        /// Being a struct, copies share the same handle, so only one copy should be disposed.
        /// </summary>
        internal struct InteropRecipientCollection : IDisposable
		{
			public InteropRecipientCollection(RecipientCollection outer)
			{
				_count = outer.Count;
				// An empty collection allocates nothing and passes a null pointer. Dispose then
				// does nothing.
				if (_count == 0)
				{
					_handle = IntPtr.Zero;
				}
				else
				{
					int descriptorSize =
						Marshal.SizeOf(typeof (
							MapiMailMessage.MAPIHelperInterop.MapiRecipDesc));
					// One block of count times the descriptor size, with descriptors laid back to
					// back. For 3 recipients that is 3 descriptors, each at the previous address
					// plus descriptorSize.
					_handle = Marshal.AllocHGlobal(_count * descriptorSize);
					long currentPtr = _handle.ToInt64();
					foreach (Recipient recipient in outer)
					{
						// false because freshly allocated memory holds no earlier structure whose
						// strings would need freeing.
						Marshal.StructureToPtr(
							recipient.GetInteropRepresentation(),
							(IntPtr) currentPtr, false);
						currentPtr += descriptorSize;
					}
				}
			}

			public IntPtr Handle
			{
				get
				{
					return _handle;
				}
			}

			public void Dispose()
			{
				if (_handle != IntPtr.Zero)
				{
					Type descType =
						typeof (MapiMailMessage.MAPIHelperInterop.MapiRecipDesc);
					int descSize = Marshal.SizeOf(descType);
					long currentPtr = _handle.ToInt64();
					for (int i = 0; i < _count; i++)
					{
						// DestroyStructure frees the strings that StructureToPtr allocated for
						// each descriptor. It must run before FreeHGlobal, because freeing the
						// block first loses the pointers to those strings.
						Marshal.DestroyStructure((IntPtr) currentPtr, descType);
						currentPtr += descSize;
					}
					Marshal.FreeHGlobal(_handle);
					// Resetting the handle and count makes a second Dispose on this copy do
					// nothing.
					_handle = IntPtr.Zero;
					_count = 0;
				}
			}

			private IntPtr _handle;
			private int _count;
		}

        #endregion
    }
}
