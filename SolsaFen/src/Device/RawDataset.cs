namespace SolsaFen.Device
{
    /// <summary>
    /// Einzelnes rohes Dataset
    /// </summary>
    public class RawDataset
    {
        #region "Attributes"
        private int _databaseId;
        private string _text;
        private int? _startId;
        private int? _endId;
        #endregion

        #region "Init"
        public RawDataset()
        {
            // DatabaseId starts at -1 rather than the int default of 0, so an unset ID can be told
            // apart from a real ID of 0.
            this.DatabaseId = -1;
            this.Text = null;
            // StartId and EndId are nullable, so a dataset with no corresponding start or end
            // record holds null instead of a sentinel number.
            this.StartId = null;
            this.EndId = null;
        }
        #endregion

        #region "Properties"
        /// <summary>
        /// Gibt die ID des Datasets in der Datenbank an.
        /// </summary>
        public int DatabaseId
        {
            get { return _databaseId; }
            set { _databaseId = value; }
        }

        /// <summary>
        /// Gibt die Datenzeile des Geräts an.
        /// </summary>
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        /// <summary>
        /// Gibt die Database-ID des korrespondierenden Start-Datensatzes zurück (default: null).
        /// </summary>
        public int? StartId
        {
            get { return _startId; }
            set { _startId = value; }
        }

        /// <summary>
        /// Gibt die Database-ID des korrespondierenden End-Datensatzes zurück (default: null).
        /// </summary>
        public int? EndId
        {
            get { return _endId; }
            set { _endId = value; }
        }
        #endregion



    }
}
