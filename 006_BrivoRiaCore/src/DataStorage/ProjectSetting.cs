/*
 * Maps one row of dbo.Project_Setting for LINQ to SQL: a value stored under a project, a setting
 * name and a group, with creator and optional last editor ids. Every setter compares with the
 * current value and, only on a change, raises PropertyChanging before the assignment and
 * PropertyChanged after it, which lets a DataContext track edits.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace BrivoRia.Core.DataStorage
{
	[Table(Name="dbo.Project_Setting")]
	public class ProjectSetting : INotifyPropertyChanged, INotifyPropertyChanging
	{
		
		/// <summary>
		/// One shared args instance with an empty property name is used for every PropertyChanging
		/// event, so that event does not say which property is changing.
		/// </summary>
		static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _ProjectId;
		
		private string _Setting;

        private string _Group;
		
		private string _Value;
		
		private System.Guid _CreatedBy;
		
		private System.Nullable<System.Guid> _ChangedBy;
		
		public ProjectSetting()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid ProjectId
		{
			get
			{
				return this._ProjectId;
			}
			set
			{
				if ((this._ProjectId != value))
				{
					this.SendPropertyChanging();
					this._ProjectId = value;
					this.SendPropertyChanged("ProjectId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Setting", CanBeNull=false, DbType="NVarChar(256) NOT NULL", IsPrimaryKey=true)]
		public string Setting
		{
			get
			{
				return this._Setting;
			}
			set
			{
				if ((this._Setting != value))
				{
					this.SendPropertyChanging();
					this._Setting = value;
					this.SendPropertyChanged("Setting");
				}
			}
		}

        /// <summary>
        /// Group is the third part of the composite key with ProjectId and Setting, so one setting
        /// name can hold a separate value per group in a project. The column name is bracketed
        /// because GROUP is a reserved word in SQL.
        /// </summary>
        [Column(Storage = "_Group", CanBeNull = false, DbType = "NVarChar(50) NOT NULL", IsPrimaryKey = true, Name = "[Group]")]
        public string Group {
            get {
                return _Group;
            }
            set {
                if ((_Group != value)) {
                    SendPropertyChanging();
                    _Group = value;
                    SendPropertyChanged("Group");
                }
            }
        }

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Value", DbType="NVarChar(MAX) NOT NULL")]
		public string Value
		{
			get
			{
				return this._Value;
			}
			set
			{
				if ((this._Value != value))
				{
					this.SendPropertyChanging();
					this._Value = value;
					this.SendPropertyChanged("Value");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedBy", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid CreatedBy
		{
			get
			{
				return this._CreatedBy;
			}
			set
			{
				if ((this._CreatedBy != value))
				{
					this.SendPropertyChanging();
					this._CreatedBy = value;
					this.SendPropertyChanged("CreatedBy");
				}
			}
		}
		
		/// <summary>
		/// Nullable, unlike CreatedBy, since the column allows NULL; the != comparison on
		/// Nullable&lt;Guid&gt; treats two nulls as equal, so assigning null again raises no event.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChangedBy", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> ChangedBy
		{
			get
			{
				return this._ChangedBy;
			}
			set
			{
				if ((this._ChangedBy != value))
				{
					this.SendPropertyChanging();
					this._ChangedBy = value;
					this.SendPropertyChanged("ChangedBy");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

}
