/*
 * Maps rows of dbo.Vocabulary_WordVariation to a LINQ to SQL entity that can also pass through
 * DataContractSerializer. Scalar setters raise PropertyChanging before a real change and
 * PropertyChanged after it, so a DataContext can track edits. The VocabularyWordParts child set
 * and the VocabularyWord parent reference update each other's side and keep the VocabularyWordId
 * key in step. The serializing flag is set between OnSerializing and OnSerialized, and the parent
 * reference has no DataMember, so serialization runs from parent to children only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Runtime.Serialization;
namespace BrivoRia.Storage.MsSqlStorage {
	[Table(Name="dbo.Vocabulary_WordVariation")]
	[DataContract]
	public class VocabularyWordVariation : INotifyPropertyChanging, INotifyPropertyChanged {
		
		private System.Guid _Id;
		
		private System.Guid _VocabularyWordId;
		
		private string _Text;
		
		private System.Nullable<int> _WordCount;
		
		private EntitySet<VocabularyWordPart> _VocabularyWordParts;
		
		private EntityRef<VocabularyWord> _VocabularyWord;
		
		/// <summary>
		/// True only between OnSerializing and OnSerialized, and read only by the
		/// VocabularyWordParts getter.
		/// </summary>
		private bool serializing;
		
		public VocabularyWordVariation() {
			this.Initialize();
		}
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging call, so
		/// listeners learn that a change is coming but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Runs from the constructor and again from OnDeserializing, because DataContractSerializer
		/// builds the object without running a constructor, and the EntitySet would otherwise stay
		/// unset.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		private void Initialize() {
			this._VocabularyWordParts = new EntitySet<VocabularyWordPart>(new Action<VocabularyWordPart>(this.attach_VocabularyWordParts), new Action<VocabularyWordPart>(this.detach_VocabularyWordParts));
			this._VocabularyWord = default(EntityRef<VocabularyWord>);
		}
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Runtime.Serialization.OnDeserializing()]
		[global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void OnDeserializing(StreamingContext context) {
			Initialize();
		}
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Runtime.Serialization.OnSerializing()]
		[global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void OnSerializing(StreamingContext context) {
			serializing = true;
		}
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Runtime.Serialization.OnSerialized()]
		[global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void OnSerialized(StreamingContext context) {
			serializing = false;
		}
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		[DataMember(Order = 1)]
		public System.Guid Id {
			get {
				return this._Id;
			}
			set {
				if ((this._Id != value)) {
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// Throws ForeignKeyReferenceAlreadyHasValueException once the VocabularyWord reference is
		/// loaded or assigned, even when the new key would match that entity. From then on the key
		/// changes only through the VocabularyWord property. Setting the current value returns
		/// before the check and does not throw.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VocabularyWordId", DbType="UniqueIdentifier NOT NULL")]
		[DataMember(Order = 2)]
		public System.Guid VocabularyWordId {
			get {
				return this._VocabularyWordId;
			}
			set {
				if ((this._VocabularyWordId != value)) {
					if (this._VocabularyWord.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._VocabularyWordId = value;
					this.SendPropertyChanged("VocabularyWordId");
				}
			}
		}
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Text", DbType="NVarChar(250)")]
		[DataMember(Order = 3)]
		public string Text {
			get {
				return this._Text;
			}
			set {
				if ((this._Text != value)) {
					this.SendPropertyChanging();
					this._Text = value;
					this.SendPropertyChanged("Text");
				}
			}
		}
		
		/// <summary>
		/// The lifted != treats null to null as no change and null to 0 as a change, so only the
		/// second raises events.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WordCount", DbType="Int")]
		[DataMember(Order = 4)]
		public System.Nullable<int> WordCount {
			get {
				return this._WordCount;
			}
			set {
				if ((this._WordCount != value)) {
					this.SendPropertyChanging();
					this._WordCount = value;
					this.SendPropertyChanged("WordCount");
				}
			}
		}
		
		/// <summary>
		/// While serializing, a set that was never loaded or assigned reads as null, so the
		/// serializer neither enumerates it nor starts a deferred load, and EmitDefaultValue=false
		/// then omits it. The setter calls Assign on the existing EntitySet, which keeps the
		/// attach/detach callbacks in place.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="VocabularyWordVariation_VocabularyWordPart", Storage="_VocabularyWordParts", ThisKey="Id", OtherKey="VocabularyWordVariationId")]
		[DataMember(Order = 5,EmitDefaultValue=false)]
		public EntitySet<VocabularyWordPart> VocabularyWordParts {
			get {
				if ((serializing
							&& (this._VocabularyWordParts.HasLoadedOrAssignedValues == false))) {
					return null;
				}
				return this._VocabularyWordParts;
			}
			set {
				this._VocabularyWordParts.Assign(value);
			}
		}
		
		/// <summary>
		/// The setter runs when the entity differs or when the reference was never loaded or
		/// assigned, so even a first assignment of null is recorded. The old parent is cleared
		/// before Remove is called, so a call back into this setter finds no previous value.
		/// Example: moving from word A to word B removes this object from
		/// A.VocabularyWordVariations, adds it to B's collection and sets the key to B.Id.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="VocabularyWord_VocabularyWordVariation", Storage="_VocabularyWord", ThisKey="VocabularyWordId", OtherKey="Id", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public VocabularyWord VocabularyWord {
			get {
				return this._VocabularyWord.Entity;
			}
			set {
				VocabularyWord previousValue = this._VocabularyWord.Entity;
				if (((previousValue != value) 
							|| (this._VocabularyWord.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._VocabularyWord.Entity = null;
						previousValue.VocabularyWordVariations.Remove(this);
					}
					this._VocabularyWord.Entity = value;
					if ((value != null)) {
						value.VocabularyWordVariations.Add(this);
						// The key field is written directly because the VocabularyWordId setter
						// would now throw. A null parent sets the key to Guid.Empty, and
						// DeleteOnNull has the orphaned row deleted on submit.
						this._VocabularyWordId = value.Id;
					}
					else {
						this._VocabularyWordId = default(System.Guid);
					}
					// Only VocabularyWord is named here; no PropertyChanged is raised for
					// VocabularyWordId, although its field changed too.
					this.SendPropertyChanged("VocabularyWord");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the EntitySet when a part is added; it points the part's
		/// VocabularyWordVariation back at this object, so adding a part to the set also sets the
		/// part's parent.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		private void attach_VocabularyWordParts(VocabularyWordPart entity) {
			this.SendPropertyChanging();
			entity.VocabularyWordVariation = this;
		}
		
		/// <summary>
		/// Called when a part leaves the set; clearing the part's VocabularyWordVariation removes
		/// the back-reference from the part's side.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		private void detach_VocabularyWordParts(VocabularyWordPart entity) {
			this.SendPropertyChanging();
			entity.VocabularyWordVariation = null;
		}
	}
}
#pragma warning restore 1591
