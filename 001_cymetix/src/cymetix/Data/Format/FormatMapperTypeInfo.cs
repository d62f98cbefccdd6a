/*
 * Plain record of yes/no flags, one per kind of field; each starts false, and this code neither
 * reads nor sets them.
 */
namespace cymetix.Data.Format
{
    public class FormatMapperTypeInfo
	{
		public FormatMapperTypeInfo()
		{
		}

        public bool FirstNameExists;
        public bool LastNameExists;
        public bool FullNameExists;
        public bool AddressExists;
        public bool StateExists;
        public bool CompanyExists;
        public bool ZipExists;
        public bool CityExists;
        public bool CountryExists;
        public bool TelephoneExists;
	}
}
