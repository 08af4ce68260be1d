using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace SolsaFen.Device
{
    /// <summary>
    /// Einzelner Sensoren
    /// </summary>
    public class Sensor
    {
        private int _id;
        private string _title;
        private string _titleNew;
        private Guid _guid;
        private string _description;
        private Object _tag;
        /// <summary>
        /// The constructor never sets this field, so MetaTags is null until assigned and readers
        /// must allow for null.
        /// </summary>
        private List<string> _metaTags;
        private int _channel;
        private int _order;
        private Type _valueType;
        private string _valueUnitName;
        private string _valueUnit;
        private string _valueSymbol;
        private SensorTypesBase _typeBase;
        private SensorTypesDetail _typeDetail;
        private bool _visible;
        private bool _existsInXml;
        private double _factor;
        private double _offsetValue;
        private double _offsetSum;
        private string _oneAxisName;
        private string _oneAxisNameNew;
        private int? _oneAxisGroup;
        private Color? _defaultColor;
        private int _defaultWidth;
        /// <summary>
        /// Line stays null until a chart series is assigned.
        /// </summary>
        private Steema.TeeChart.Styles.Series _line;
        /// <summary>
        /// The constructor never sets the four axis assignments, so they start at 0.
        /// </summary>
        private int _axisStackSingle;
        private int _axisStackGroup;
        private int _axisLogviewSingle;
        private int _axisLogviewGroup;
        private double? _currentValue;

        /// <summary>
        /// A new sensor starts unplaced: Id and Order are -1, Guid is Guid.Empty, and the title,
        /// unit and axis-name fields are null. Channel starts at 1, not 0.
        /// </summary>
        public Sensor()
        {
            this.Id = -1;
            this.Title = null;
            // TitleNew holds the name given by a rename while Title keeps the current one. Both
            // start null.
            this.TitleNew = null;
            this.Guid = Guid.Empty;
            this.Tag = null;
            this.Description = null;
            this.Channel = 1;
            this.Order = -1;
            // ValueType defaults to double, matching the double? type of CurrentValue.
            this.ValueType = typeof(double);
            this.ValueUnitName = null;
            this.ValueUnit = null;
            this.ValueSymbol = null;
            this.TypeBase = SensorTypesBase.Undefined;
            this.TypeDetail = SensorTypesDetail.Undefined;
            this.Visible = true;
            // ExistsInXml is false until something sets it.
            this.ExistsInXml = false;
            // A factor of 1.0 with both offsets at 0.0 is the neutral setting for multiplying and
            // adding, so a reading passes through unchanged.
            this.Factor = 1.0;
            this.OffsetValue = 0.0;
            this.OffsetSum = 0.0;
            this.OneAxisName = null;
            this.OneAxisNameNew = null;
            // A null OneAxisGroup keeps the sensor out of every one-axis group.
            this.OneAxisGroup = null;
            // A null DefaultColor means no default colour has been stored.
            this.DefaultColor = null;
            this.DefaultWidth = 1;
            // A null CurrentValue means no reading has been stored yet, since 0.0 would be a valid
            // reading.
            this.CurrentValue = null;
        }

        /// <summary>
        /// Returns the Id of the Sensor.
        /// The Id ist the Id used in the matrix
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Gibt den Titel einen Sensors zurück
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// Gibt den neuen Titel nach dem Umbenennen wieder.
        /// </summary>
        public string TitleNew
        {
            get { return _titleNew; }
            set { _titleNew = value; }
        }

        /// <summary>
        /// Returns the GUID.
        /// </summary>
        public Guid Guid
        {
            get { return _guid; }
            set { _guid = value; }
        }

        /// <summary>
        /// Returns a more detailed description of the sensor.
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Returns or sets the tag of the sensor.
        /// </summary>
        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        /// <summary>
        /// Returns or sets the meta tags of the sensor.
        /// </summary>
        public List<string> MetaTags
        {
            get { return _metaTags; }
            set { _metaTags = value; }
        }

        /// <summary>
        /// Gibt den Channel des Sensors zurück
        /// </summary>
        public int Channel
        {
            get { return _channel; }
            set { _channel = value; }
        }

        /// <summary>
        /// Gibt die Reihenfolge im Channel zurück
        /// </summary>
        public int Order
        {
            get { return _order; }
            set { _order = value; }
        }

        /// <summary>
        /// Gibt den Typen des Sensors zurück
        /// </summary>
        public Type ValueType
        {
            get { return _valueType; }
            set { _valueType = value; }
        }

        /// <summary>
        /// Gibt die Einheit für den Sensor an
        /// </summary>
        public string ValueUnitName
        {
            get { return _valueUnitName; }
            set { _valueUnitName = value; }
        }

        /// <summary>
        /// Gibt die Einheit für den Sensor an
        /// </summary>
        public string ValueUnit
        {
            get { return _valueUnit; }
            set { _valueUnit = value; }
        }

        /// <summary>
        /// Gibt das Symbol für den Sensor an
        /// </summary>
        public string ValueSymbol
        {
            get { return _valueSymbol; }
            set { _valueSymbol = value; }
        }


        /// <summary>
        /// Gibt den Typen des Sensors zurück
        /// </summary>
        public SensorTypesBase TypeBase
        {
            get { return _typeBase; }
            set { _typeBase = value; }
        }

        /// <summary>
        /// Gibt den Detailtyp des Sensors zurück
        /// </summary>
        public SensorTypesDetail TypeDetail
        {
            get { return _typeDetail; }
            set { _typeDetail = value; }
        }


        /// <summary>
        /// Gibt an, ob der Sensor anzuzeigen ist
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        /// <summary>
        /// Wert, ob Wert aus XML gültig ist
        /// </summary>
        public bool ExistsInXml
        {
            get { return _existsInXml; }
            set { _existsInXml = value; }
        }

        /// <summary>
        /// Returns or sets a value which gives the factor that is multiplied with the value of the data update.
        /// </summary>
        public double Factor
        {
            get { return _factor; }
            set { _factor = value; }
        }

        /// <summary>
        /// Returns or sets a user-defined offset value that will always be added to the newest value of a data update.
        /// </summary>
        public double OffsetValue
        {
            get { return _offsetValue; }
            set { _offsetValue = value; }
        }

        /// <summary>
        /// Retruns or sets a offset value that will be forced to match the inserted value when an offset is entered.
        /// The current factor and user-defined offset value is used to adapt the value to the entered value.
        /// </summary>
        public double OffsetSum
        {
            get { return _offsetSum; }
            set { _offsetSum = value; }
        }

        /// <summary>
        /// This field is used to store an axis assignment from and to the XML-file
        /// </summary>
        public string OneAxisName
        {
            get { return _oneAxisName; }
            set { _oneAxisName = value; }
        }

        /// <summary>
        /// This field is used to store an axis assignment from and to the XML-file
        /// </summary>
        public string OneAxisNameNew
        {
            get { return _oneAxisNameNew; }
            set { _oneAxisNameNew = value; }
        }

        /// <summary>
        /// Values, that have the same OneAxisGroup value will be shown/hide
        /// in one axis if the option for only one axis is turned on.
        /// A null value indicates that the Sensor is no member of a group and will not be assigned
        /// to a group.
        /// </summary>
        public int? OneAxisGroup
        {
            get { return _oneAxisGroup; }
            set { _oneAxisGroup = value; }
        }

        /// <summary>
        /// Kopie der Default-Farbe.
        /// </summary>
        public Color? DefaultColor
        {
            get { return _defaultColor; }
            set { _defaultColor = value; }
        }

        /// <summary>
        /// Kopie der Default-Liniendicke.
        /// </summary>
        public int DefaultWidth
        {
            get { return _defaultWidth; }
            set { _defaultWidth = value; }
        }

        /// <summary>
        /// Teechart-Line
        /// </summary>
        public Steema.TeeChart.Styles.Series Line
        {
            get { return _line; }
            set { _line = value; }
        }

        /// <summary>
        /// Zuordnung in der einachsigen Stapeldarstellung.
        /// </summary>
        public int AxisStackSingle
        {
            get { return _axisStackSingle; }
            set { _axisStackSingle = value; }
        }

        /// <summary>
        /// Zuordnung in der mehrachsigen Stapeldarstellung.
        /// </summary>
        public int AxisStackGroup
        {
            get { return _axisStackGroup; }
            set { _axisStackGroup = value; }
        }

        /// <summary>
        /// Zuordnung in der einachsigen Logdarstellung.
        /// </summary>
        public int AxisLogviewSingle
        {
            get { return _axisLogviewSingle; }
            set { _axisLogviewSingle = value; }
        }

        /// <summary>
        /// Zuordnung in der mehrachsigen Logdarstellung.
        /// </summary>
        public int AxisLogviewGroup
        {
            get { return _axisLogviewGroup; }
            set { _axisLogviewGroup = value; }
        }

        /// <summary>
        /// Returns or sets the current value of the sensor.
        /// </summary>
        public double? CurrentValue
        {
            get { return _currentValue; }
            set { _currentValue = value; }
        }
    }
}
