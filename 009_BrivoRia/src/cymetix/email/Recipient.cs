/*
 * One mail recipient, made of an address, an optional display name and a recipient type. The type
 * is To unless a constructor sets it. The recipient can turn itself into the MAPI interop
 * structure used by MapiMailMessage.
 */
namespace cymetix.email
{
    public class Recipient
    {
		#region Constructors

		public Recipient( string address)
		{
			this.Address		= address;
		}

		public Recipient( string address, string displayName)
		{
			this.Address		= address;
			this.DisplayName	= displayName;
		}

        public Recipient(string address, MapiMailMessage.RecipientType recipientType)
        {
            this.Address        = address;
            this.RecipientType  = recipientType;
        }

        public Recipient(string address, string displayName, MapiMailMessage.RecipientType recipientType)
        {
            this.Address        = address;
            this.DisplayName    = displayName;
            this.RecipientType  = recipientType;
        }
		#endregion


		#region Properties/Instance Variables //////////////////////////////////

		public string Address;
		public string DisplayName;
        public MapiMailMessage.RecipientType RecipientType
            = MapiMailMessage.RecipientType.To;

		#endregion


		#region Methods ///////////////////////////////////////////////////////
        
		internal MapiMailMessage.MAPIHelperInterop.MapiRecipDesc GetInteropRepresentation()
		{
			MapiMailMessage.MAPIHelperInterop.MapiRecipDesc interop = new MapiMailMessage.MAPIHelperInterop.MapiRecipDesc();

			// With no display name, the address goes into Name and Address is left unset. With
			// one, Name gets the display name and Address gets the address. RecipientClass is the
			// enum's integer value.
			if( this.DisplayName == null)
				interop.Name		= this.Address;
			else
			{
				interop.Name		= this.DisplayName;
				interop.Address		= this.Address;
			}
			interop.RecipientClass	= (int) this.RecipientType;
			return interop;
		} 
		#endregion Methods 
	}
}
