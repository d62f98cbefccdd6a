/*
 * Holds a session Guid, three strings and two integers behind paired get and set methods that
 * apply no checks, so each getter returns whatever its setter last stored.
 */
namespace Records
{
    internal sealed class RecordOptions
    {
        private System.Guid sessionId;
        private string name;
        private string path;
        private string description;
        private int order;
        private int limit;

        /// <summary>
        /// Every field starts at its type's default, so the strings are null and order and limit
        /// are zero until a setter runs.
        /// </summary>
        public RecordOptions() { }

        public System.Guid GetSessionId()
        {
            return sessionId;
        }

        public void SetSessionId(System.Guid value)
        {
            sessionId = value;
        }

        public string GetName()
        {
            return name;
        }

        /// <summary>
        /// Stores null or empty text unchanged, as the path and description setters also do.
        /// </summary>
        public void SetName(string value)
        {
            name = value;
        }

        public string GetPath()
        {
            return path;
        }

        public void SetPath(string value)
        {
            path = value;
        }

        public string GetDescription()
        {
            return description;
        }

        public void SetDescription(string value)
        {
            description = value;
        }

        public int GetOrder()
        {
            return order;
        }

        public void SetOrder(int value)
        {
            order = value;
        }

        public int GetLimit()
        {
            return limit;
        }

        /// <summary>
        /// Any int is kept as given, including zero or negative values, because nothing here
        /// enforces a range.
        /// </summary>
        public void SetLimit(int value)
        {
            limit = value;
        }
    }
}
