namespace NavLib.NMEA
{
    /// <summary>
    /// One comma-separated field of a sentence, as text.
    /// </summary>
    public class NMEAParameter
    {
        private string _data;

        public NMEAParameter(string data)
        {
            _data = data;
        }

        public string Data
        {
            get { return _data; }
        }
    }
}
