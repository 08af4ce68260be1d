using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SyleNo;
using Devart.Data.MySql;
using LvLogger;
using SolsaFen.Database;
using SolsaFen.Logging;
using SolsaFen.Support;

namespace SolsaFen.Device
{
    /// <summary>
    /// Base class for all devices / measurement stations
    /// </summary>
    public abstract class DeviceBase
    {
        #region "Properties"

        /// <summary>
        /// Source and Locking related states
        /// </summary>

        public bool Locked { get; set; }

        #region "General values"

        public int ProjectId { get; set; }
        public int DeviceId { get; set; }
        public int CloneId { get; set; }

        /// <summary>
        /// Flag whether the device was started or closed
        /// True      = device is running
        /// False     = device is not running
        /// </summary>
        public bool Active { get; set; }
        #endregion

        #region "Device mandatory values"
        /// <summary>
        /// Display Name / Title of the device
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Globally unique device id
        /// </summary>
        public Guid Guid { get; set; }

        /// <summary>
        /// Device version
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// Date the device plugin was last changed
        /// </summary>
        public DateTime? LastUpdated { get; set; }

        /// <summary>
        /// Device Developer
        /// </summary>
        public string Developer { get; set; }

        /// <summary>
        /// Status of the device plugin
        /// </summary>
        public string Status { get; set; }
        #endregion

        #region "Device recommanded values"
        /// <summary>
        /// Long device description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Company / Vendor of Device
        /// </summary>
        public string Vendor { get; set; }

        /// <summary>
        /// Link to the Vendor's website
        /// </summary>
        public string VendorLink { get; set; }

        /// <summary>
        /// Support Website for the device
        /// </summary>
        public string DeviceLink { get; set; }

        /// <summary>
        /// Link to the website for the device
        /// </summary>
        public string WebLink { get; set; }

        /// <summary>
        /// Icon for the device
        /// </summary>
        public Icon Icon { get; set; }

        /// <summary>
        /// Website Icon for the device
        /// </summary>
        public string WebIcon { get; set; }

        /// <summary>
        /// Photo of the Device
        /// </summary>
        public Bitmap Image { get; set; }

        /// <summary>
        /// List of tags which apply to the device
        /// </summary>
        public List<string> MetaTags { get; set; }
        #endregion

        #region "Device optional values"

        /// <summary>
        /// Human readable information where the measurement station is located
        /// </summary>
        public string LocationName { get; set; }

        /// <summary>
        /// Flag if the station is a physical (real) device or a virtual one.
        /// True    = is a physical device
        /// False   = is a virtual device (Model of a device)
        /// </summary>
        public bool? LocationPhysical { get; set; }

        /// <summary>
        /// Flag if the station is placed outside or inside
        /// True    = outside of building, nature
        /// False   = inside of a building, can be controlled
        /// </summary>
        public bool? LocationOutdoor { get; set; }

        /// <summary>
        /// Flag if the station is moving within it's measurements
        /// True    = Station is moving inside a track (Ship, Plane or Train)
        /// False   = Station is static at a single place
        /// </summary>
        public bool? LocationStatic { get; set; }

        /// <summary>
        /// Latitude Position 
        /// </summary>
        public double? LocationLatitude { get; set; }

        /// <summary>
        /// Longitude Position
        /// </summary>
        public double? LocationLongitude { get; set; }

        /// <summary>
        /// Elevation related to ground
        /// </summary>
        public double? LocationElevation { get; set; }

        /// <summary>
        /// List of waypoints within a track
        /// </summary>
        public List<object> LocationWaypoints { get; set; }
        #endregion

        #region "Sensors"
        /// <summary>
        /// List of sensors belonging to this station
        /// </summary>
        public List<Sensor> Sensors { get; set; }
        #endregion

        #region "Sources"
        /// <summary>
        /// List of available sources
        /// </summary>
        public List<DsCore> Sources { get; set; }
        /// <summary>
        /// Selected source for input
        /// </summary>
        public DsCore SourceUsed { get; set; }
        #endregion

        #region "Database related parameters and functions"

        /// <summary>
        /// Connection String for DB-Connection
        /// </summary>
        public string DbConnectionString { get; set; }

        /// <summary>
        /// Reference to the DB-Measurements tables of the device/channel
        /// </summary>
        public List<string> DbDataTableList { get; set; }

        /// <summary>
        /// Base project channel id for first channel of the station in the DB-Projects Table
        /// </summary>
        public List<int> DbProjBaseChannelId { get; set; }

        /// <summary>
        /// General Database Connection
        /// </summary>
        private MySqlConnection DbConnection { get; set; }

        /// <summary>
        /// General Database Query
        /// </summary>
        private MySqlCommand DbCommand { get; set; }

        /// <summary>
        /// Intervall in mseconds when the database should be updated
        /// </summary>
        public int DbWriteInterval { get; set; }

        /// <summary>
        /// time of last insert of data
        /// </summary>
        private DateTime DbLastInsert { get; set; }

        #endregion
        #region "General internal parameters"

        protected List<bool> DatasetChange { get; set; }
        protected List<string> DatasetName { get; set; }
        protected List<DataToMultiSql> DbDataMultiInsert { get; set; }
        protected List<int> SensorRenameId { get; set; }

        /// <summary>
        /// Thread parameters for the thread that does all the calculation and sql insert work
        /// </summary>
        private Thread CalcThread { get; set; }
        /// <summary>
        /// Volatile because Start and Stop write it from other threads while the calculation loop
        /// reads it on every pass.
        /// </summary>
        private volatile bool runCalcThread;

        /// <summary>
        /// Number of channels/devices emulated by this station device
        /// </summary>
        public int ChannelCount { get; set; }

        /// <summary>
        /// Remaining number of lines to read from a file source.
        /// </summary>
        int FileLineCount { get; set; }
        #endregion

        #region "Request Timer related"
        /// <summary>
        /// Active State of request timer
        /// </summary>
        public bool RequestTimerActive { get; set; }

        /// <summary>
        /// Interval in milliseconds of the request timer
        /// </summary>
        public int RequestTimerInterval { get; set; }

        /// <summary>
        /// Object containing the Timer
        /// </summary>
        private System.Threading.Timer RequestTimer { get; set; }

        /// <summary>
        /// Timer Callback object
        /// </summary>
        private System.Threading.TimerCallback RequestTimerCallback { get; set; }

        /// <summary>
        /// Bool value indicating that the timer did tick / elapse
        /// </summary>
        private bool RequestTimerExecute { get; set; }

        #endregion
        #endregion
        #region "Constructor"
        /// <summary>
        /// Constructor for new Device Base Class
        /// </summary>
        /// <param name="connString">Connection string to the database</param>
        protected DeviceBase(string connString)
        {
            Image = null;
            Active = false;
            runCalcThread = false;

            DbConnectionString = connString;
            // Default flush interval, in ms, for the time-based write rule in ConvertData.
            DbWriteInterval = 2999; 
            DbDataTableList = new List<string>();
            DbProjBaseChannelId = new List<int>();
            // The connection is built once from the constructor argument. Changing
            // DbConnectionString later does not affect it, while the query helpers below open new
            // connections from the current property.
            DbConnection = new MySqlConnection(DbConnectionString);
            DatasetChange = new List<bool>();
            DatasetName = new List<string>();
            SensorRenameId = new List<int>();
            DbDataMultiInsert = new List<DataToMultiSql>();
            
            //Initialize Timer
            RequestTimerActive = false;
            RequestTimerExecute = false;
            RequestTimerInterval = 2000;
            RequestTimerCallback = new TimerCallback(RequestTimerTick);
            RequestTimer = null;
        }

        /// <summary>
        /// Creates the list of multi sql database object - usually called once created the data tables. Each DataTable has one object
        /// </summary>
        protected void CreateDataToMultiSql()
        {
            // Clear first, so calling this again does not add extra entries. ChannelCount must be
            // set before this call, and this must run before Start, because ConvertData creates
            // one insert start per entry.
            DbDataMultiInsert.Clear();
            for (var i = 0; i < ChannelCount; i++)
            {
                DbDataMultiInsert.Add(new DataToMultiSql());
            }
        }

        #endregion
        #region "Abstract Methodes"

        /// <summary>
        /// Overridable methode for file based devices to check if a file is valid for the device itself.
        /// This is a quick test to stop before even try to open and read
        /// </summary>
        /// <param name="file">Filename with path to check</param>
        /// <returns>bool - True = Valid File | False = Invalid for this device</returns>
        public abstract bool PreCheckFile(string file);
        public abstract bool ActionAfterStart();
        public abstract void ActionBeforeStop();
        public abstract void CreateDbMultiInsertStart(int channelId);


        /// <summary>
        /// Sends a simple data request over the active communication channel
        /// </summary>
        /// <param name="dataPackage">Data from communication channel</param>
        public abstract void RequireDataWithTimer(DataPackage dataPackage);

        /// <summary>
        /// Handles the Raw Data Input. Sort big source packet to single measurements and check received timestamp
        /// </summary>
        /// <param name="dataPackage">Pipe containing Data</param>
        public abstract void HandleRawData(DataPackage dataPackage);

        /// <summary>
        /// Checks whetever a packet includes all necassary information for the specific device
        /// </summary>
        /// <param name="dataPackage">Data Package with data</param>
        /// <returns>True if Data is valid / False if invalid Data</returns>
        public abstract bool CheckValidData(DataPackage dataPackage);

        /// <summary>
        /// Handles the header line - the line with the sensor information from the device
        /// </summary>
        public abstract void HandleHeaderLine(DataPackage dataPackage);

        /// <summary>
        /// The additional handling of header data to extend and control ability of database
        /// </summary>
        public abstract void ExtendDatabase(DataPackage dataPackage);

        /// <summary>
        /// Module for re-configure changes in a device
        /// </summary>
        public abstract void SensorReconfig(DataPackage dataPackage);

        /// <summary>
        /// Function to check if a log line contains valid data for saving
        /// </summary>
        /// <returns>boolean - True if all is ok | False if no</returns>
        public abstract bool CheckValidLogData(DataPackage dataPackage);

        /// <summary>
        /// Special preconversion handling for devices
        /// </summary>
        public abstract void PreConvert(DataPackage dataPackage);

        /// <summary>
        /// Function to check if this is a new dataset (= new start of stream)
        /// </summary>
        public abstract bool CheckDatasetChange(DataPackage dataPackage);

        /// <summary>
        /// With this method the database dataset base title can be separately handled for each device
        /// </summary>
        public abstract void GetDatasetName(DataPackage dataPackage);

        /// <summary>
        /// Function to check if data is valid for creating a graphic
        /// </summary>
        /// <returns>boolean - true if all ok | false if no, not valid</returns>
        public abstract bool CheckValidGraphicData(DataPackage dataPackage);

        /// <summary>
        /// Function to handle the given graphical / sensor data for the specific type
        /// </summary>
        /// <param name="dataPackage">Data Package with sensor values</param>
        public abstract void ConvertGraphicData(DataPackage dataPackage);

        /// <summary>
        /// Additional conversion if no graphic data is to be called
        /// </summary>
        public abstract void ConvertNoGraphic(DataPackage dataPackage);

        /// <summary>
        /// Special postprocessing and handling before pipe ends
        /// </summary>
        public abstract void PostConvert(DataPackage dataPackage);

        /// <summary>
        /// If a line without data is received
        /// </summary>
        public abstract void HandleNoLogData(DataPackage dataPackage);

        /// <summary>
        /// If data invalid
        /// </summary>
        public abstract void HandleInvalidData(DataPackage dataPackage);

        /// <summary>
        /// Save a device to xml via IXmlLoad
        /// </summary>
        public abstract void SaveToXml();

        /// <summary>
        /// Load a device from xml via IXmlLoad
        /// </summary>
        public abstract void LoadFromXml();

        /// <summary>
        /// Show a device specific toolbox with helpfull tools for the device
        /// </summary>
        public abstract void ShowToolbox();
        #endregion
        #region "Overridable Methodes"

        /// <summary>
        /// The main loop of the station device 
        /// </summary>
        private void ConvertData()
        {
            // This is the body of the calculation thread. It takes one package from the source
            // queue per pass, runs the device callbacks, and writes the collected rows in batches.
            // It runs until runCalcThread is cleared.
            Logger.Device.LogDebug("Starting ConvertData Thread");

            //Set variables
            DataPackage dataPackage = null;
            var newDataset = false;

            try
            {
                //Initialize required vars and init datapackage
                newDataset = false;
                var watch = new Stopwatch();

                // One command on the shared connection is used for all batch writes. It is
                // replaced only after a reconnect.
                DbCommand = new MySqlCommand
                {
                    Connection = DbConnection
                };

                //Create Insert Starters
                for (var i = 0; i < DbDataMultiInsert.Count; i++) 
                {
                    CreateDbMultiInsertStart(i);
                }
                watch.Start();
                //Main Loop of calculation thread
                while (runCalcThread)
                {
                    //Initialize local proccessing parameters
                    var newData = false;
                    var databaseUpdate = false;
                    var newHeader = false;

                    // The timer thread only sets the flag, so the request is sent from this
                    // thread, in step with package handling. dataPackage is null until the first
                    // package has been dequeued; after that it holds the last package handled.
                    if (RequestTimerExecute)
                    {
                        Logger.Device.LogDebug("Require Data over timer !");
                        RequireDataWithTimer(dataPackage);
                        RequestTimerExecute = false;
                    }

                    // The queue length is read before dequeuing and read again after the package
                    // is handled, because the "queue empty" flush rule needs the count left over
                    // after this pass.
                    var queueCount = SourceUsed.InQueue.CountItems();

                    var dbItemsToProcess = 0;
                    foreach (var item in DbDataMultiInsert)
                    {
                        if (item.InsertCount > dbItemsToProcess)
                        {
                            dbItemsToProcess = item.InsertCount;
                            break;
                        }
                    }

                    // Taken before this pass handles its package, so the interval check below uses
                    // the time as it was at the start of the pass.
                    var timeSinceInsert = DateTime.Now - DbLastInsert;

                    if (queueCount > 0 || dbItemsToProcess > 0)
                    {
                        #region "Handle Data"

                        if (queueCount > 0)
                        {

                            newData = true;
                            //Get new package from queue
                            dataPackage = SourceUsed.InQueue.Dequeue();

                            //Decrease file lines
                            if (this.SourceUsed.GetType() == typeof(DsFile))
                                FileLineCount--;
                            
                            // HandleRawData runs for every package, even invalid ones, before
                            // CheckValidData is called.
                            HandleRawData(dataPackage);

                            if (CheckValidData(dataPackage))
                            {
                                //If it is a header line, get information from it
                                if (dataPackage.IsHeader)
                                {
                                    // The header is parsed before ExtendDatabase, so the database
                                    // extension can use the sensor information taken from it.
                                    HandleHeaderLine(dataPackage);

                                    //Center method to select all different and necassary actions and create tables to database
                                    ExtendDatabase(dataPackage);

                                    newHeader = true;
                                }

                                // The reconfig check is independent of the header check, so one
                                // package can cause both.
                                if (dataPackage.DoSensorReconfig)
                                {
                                    SensorReconfig(dataPackage);
                                }
                                
                                //Check if there is logdata in package
                                if (CheckValidLogData(dataPackage))
                                {
                                    //Central preconvert 
                                    PreConvert(dataPackage);

                                    // The dataset name is set here, after PreConvert and before
                                    // the graphic or non-graphic conversion.
                                    if (CheckDatasetChange(dataPackage))
                                    {
                                        GetDatasetName(dataPackage);
                                        newDataset = true;                                    
                                    }

                                    //Check if it contains full dataset, and freshen up graphic
                                    if (CheckValidGraphicData(dataPackage))
                                    { 
                                        ConvertGraphicData(dataPackage);
                                    }
                                    else
                                    {
                                        ConvertNoGraphic(dataPackage);
                                    }

                                    //Post convert conversion
                                    PostConvert(dataPackage);
                                }
                                else
                                {
                                    HandleNoLogData(dataPackage);
                                }
                            }
                            else
                            {
                                HandleInvalidData(dataPackage);
                            }
                        }
                        #endregion

                        queueCount = SourceUsed.InQueue.CountItems();

                        // Flush rules, checked once per loop pass. Write when rows are pending and
                        // more than DbWriteInterval ms have passed since the last write, when a
                        // new dataset or header arrived, when more than 1500 rows are pending, or
                        // when more than 10 are pending and the queue is now empty. With the
                        // default 2999 ms, 12 pending rows and an empty queue are written at once,
                        // while 8 pending rows wait for the interval. DbLastInsert starts at
                        // DateTime.MinValue, so the first pending rows are written without
                        // waiting.
                        if ((dbItemsToProcess > 0 && timeSinceInsert.TotalMilliseconds > DbWriteInterval)
                            || newDataset || newHeader || dbItemsToProcess > 1500
                            || (dbItemsToProcess > 10 && queueCount == 0))
                        {

                            #region "Write to Database"

                            //Variables
                            databaseUpdate = true;

                                for (var _channel = 0; _channel < DbDataMultiInsert.Count; _channel++)
                                {
                                    //Get count for databasebulk update
                                    var insertCount = DbDataMultiInsert[_channel].InsertCount;

                                    if (insertCount > 0)
                                    {    
                                        //Start update timer
                                        var watch2 = new Stopwatch();
                                        watch2.Start();

                                        //Prepare insertion to database
                                        DbDataMultiInsert[_channel].End();
                                        
                                        //Write Data to database
                                        var reconnect = false;
                                        try
                                        {
                                            DbCommand.CommandText = DbDataMultiInsert[_channel].Insert.ToString();

                                            DbCommand.ExecuteNonQuery();
                                        }
                                        catch (Exception ex)
                                        {
                                            Logger.Database.LogVerbose(string.Format("Connection Lost to Database - try reconnect"));
                                            DbConnection.Close();
                                            reconnect = true;
                                        }
                                        // A failed write closes the connection, opens it again on
                                        // a new command, and sends the same statement once more.
                                        // If that second try also throws, the exception reaches
                                        // the outer catch and the device is stopped.
                                        if (reconnect)
                                        {
                                            DbCommand = new MySqlCommand
                                            {
                                                Connection = DbConnection
                                            };
                                            DbConnection.Open();
                                            //Write Data to 
                                            DbCommand.CommandText= DbDataMultiInsert[_channel].Insert.ToString();

                                            DbCommand.ExecuteNonQuery();
                                        }

                                        //Stop watch and prepare message
                                        watch2.Stop();
                                        var timeString = string.Format("DB Update Data (Chn : {2}) Time : {0, -9} sec. for {1} items", watch2.Elapsed.TotalSeconds, insertCount, _channel + 1);
                                        Logger.Database.LogVerbose(timeString);
                                    }

                                    // The insert start is recreated for every channel after each
                                    // flush, including channels that had nothing to write.
                                    CreateDbMultiInsertStart(_channel);
                                }

                                //Save time of db insert
                                DbLastInsert = DateTime.Now;
 
                            #endregion
                        }
                        // newDataset is declared outside the loop, so a change found in one pass
                        // is remembered until this block runs. A new dataset also forces the flush
                        // above, so the rows are written before the datasets are updated with the
                        // last argument false.
                        if (newDataset)
                        {
                            #region "Write Dataset"
                            //Start update timer
                            var watch2 = new Stopwatch();
                            watch2.Start();

                            //Write current datatables to provide view and datamanagement
                            DbProject.HandleRawDatasets(DbConnectionString, DbDataTableList, DeviceId, ProjectId, DbProjBaseChannelId, false);


                            //Stop watch and prepare message
                            watch2.Stop();
                            var timeString = string.Format("{0} sec", watch2.Elapsed.TotalSeconds);
                            Logger.Database.LogVerbose("DB Update Datasets Time : {0}", timeString);

                            newDataset = false;

                            #endregion
                        }
                    }

                    //Enter wait until all data is present or updated in Database
                    if (!newData && !databaseUpdate && !RequestTimerExecute)
                    {
                        //Just to calm processor speed
                        Thread.Sleep(50);
                    }

                    #region "File Handling"

                    //End if FILE was read complete
                    if (this.SourceUsed.GetType() == typeof(DsFile))
                    {
                        // A text file counts as finished only when every counted line has been
                        // dequeued, nothing was pending in this pass, no package came in this pass
                        // (its rows are counted in the next one), the queue is empty and the
                        // reader has stopped. Stop then clears runCalcThread, so the loop exits
                        // after this pass, and the project is marked inactive.
                        if (Active && FileLineCount == 0 && dbItemsToProcess == 0 && !newData && SourceUsed.InQueue.CountItems() == 0 && !((DsFile)SourceUsed).FileReadActive)
                        {
                            Logger.Device.LogVerbose("Stopping Device because of File Import End");
                            Stop();
                            DbSettings.WriteActive(DbConnectionString, ProjectId, false);
                        }
                    }

                    //End if BINARY FILE was read complete
                    if (this.SourceUsed.GetType() == typeof(DsBinary))
                    {
                        // A binary file counts as finished when RawDataPresent reports fewer than
                        // 20, nothing is pending, no package came in this pass, the queue is empty
                        // and the reader has stopped.
                        if (Active && ((DsBinary)SourceUsed).RawDataPresent() < 20 && dbItemsToProcess == 0 && !newData
                            && SourceUsed.InQueue.CountItems() == 0 && !((DsBinary)SourceUsed).FileReadActive)
                        {
                            Logger.Device.LogVerbose("Stopping Device because of Binary File Import End. Raw Data Count : " + ((DsBinary)SourceUsed).RawDataPresent());
                            Stop();
                            DbSettings.WriteActive(DbConnectionString, ProjectId, false);
                        }
                    }
                    #endregion
                }
            }
            catch(Exception ex)
            {
                var faultString = "Fault Datapackage - No package received";
                if (dataPackage != null)
                {
                    faultString = string.Format("Fault Datapackage - Receive Time {0} - IsHeader {1}", dataPackage.ReceiveTime, dataPackage.IsHeader);
                    faultString += String.Format("\r\n> String  {0}", dataPackage.DataString.Replace("\r", "<CR>").Replace("\n", "<LF>"));
                    faultString += string.Format("\r\n> Hex     {0}", dataPackage.DataBinaryHex);
                }
                
                StatData.DoStatData(null, null, ex, StatData.LvTypes.DeviceError, faultString);

                if (dataPackage != null)
                {
                    Logger.Device.LogError("Fault Datapackage - Receive Time {0} - IsHeader {1}", dataPackage.ReceiveTime, dataPackage.IsHeader);
                    Logger.Device.LogVerbose("> String  {0}", dataPackage.DataString.Replace("\r", "<CR>").Replace("\n", "<LF>"));
                    Logger.Device.LogVerbose("> Hex     {0}", dataPackage.DataBinaryHex);
                }
                else
                {
                    Logger.Device.LogError(faultString);
                }
                
                Logger.Device.LogException(ex);
                Logger.Device.LogWarning("Stopping Device because an Error was raised");
                this.Stop();
                DbSettings.WriteActive(DbConnectionString, ProjectId, false);
                var collector = new Collector();
                collector.CollectData(ex, Collector.RunType.Command, Logger.LastLogs, false);
            }

            Logger.Device.LogDebug("End ConvertData Thread");
        }

        private void RequestTimerTick(Object stateInfo)
        {
            // This runs on a timer thread and only raises the flag; ConvertData sends the request
            // and clears it.
            this.RequestTimerExecute = true;
        }

        #region "Start/Stop"

        /// <summary>
        /// Start the sources and the ConvertData Thread
        /// </summary>
        public virtual StartResult Start()
        {
            // This is false when SourceUsed is null, which returns FailNoSourceGiven.
            if (this.SourceUsed is DsCore)
            {
                //Write current datatables to provide view and datamanagement
                DbProject.HandleRawDatasets(DbConnectionString, DbDataTableList, DeviceId, ProjectId, DbProjBaseChannelId, true);

                //Check for file - If source is FILE
                if (this.SourceUsed.GetType() == typeof(DsFile) || this.SourceUsed.GetType() == typeof(DsBinary))
                {
                    string fileName = string.Empty;
                    if (this.SourceUsed.GetType() == typeof(DsFile))
                        fileName = ((DsFile)SourceUsed).FileName;
                    if (this.SourceUsed.GetType() == typeof(DsBinary))
                        fileName = ((DsBinary)SourceUsed).FileName;

                    //Check for empty filename
                    if (string.IsNullOrEmpty(fileName))
                    {
                        Logger.Device.LogWarning("No file given. Device will not start");
                        return StartResult.FailNoFileGiven;
                    }
                    //Call precheck file
                    if (!PreCheckFile(fileName))
                    {
                        Logger.Device.LogWarning("Precheck : File '{0}' is not valid", fileName);
                        return StartResult.FailInvalidFile;
                    }                  
                }
                if (this.RequestTimerActive)
                {
                    // Due time 0 makes the first tick fire at once, then every
                    // RequestTimerInterval ms (2000 by default).
                    this.RequestTimer = new System.Threading.Timer(this.RequestTimerCallback, null, 0, this.RequestTimerInterval);
                }

                //Prepare Linecount for justified file read
                if (this.SourceUsed.GetType() == typeof(DsFile))
                    this.FileLineCount = ((DsFile)SourceUsed).GetLineCount();

                //Start Source if possible
                if (SourceUsed.Start())
                {
                    // The shared connection opens only after the source has started. It is closed
                    // again if ActionAfterStart fails.
                    DbConnection.Open();

                    //Run additional action, i.e. request version
                    if (ActionAfterStart())
                    {
                        //Start thread
                        runCalcThread = true;
                        Active = true;
                        CalcThread = new Thread(ConvertData);
                        // The apartment state can only be set before Start. All per-package
                        // callbacks run on this thread; ActionAfterStart runs on the caller's
                        // thread.
                        CalcThread.SetApartmentState(ApartmentState.STA); //Set the thread to STA
                        CalcThread.Start();
                        //Return Success
                    }
                    else
                    {
                        DbConnection.Close();
                        Logger.Device.LogError("Action Start sequence failed.");
                        return StartResult.FailActionAfterStart;
                    }
                    return StartResult.Ok;
                }
                else
                {
                    Logger.Device.LogError("Could not start Source.");
                    return StartResult.FailSourceNotStartable;
                }
            }
            else
            {
                Logger.Device.LogError("Could not start - No Source given for Input.");
                return StartResult.FailNoSourceGiven;
            }
        }

        /// <summary>
        /// Stop the sources and ConvertData Thread
        /// </summary>
        public virtual void Stop()
        {
            #region "Request Timer"
            if (this.RequestTimerActive)
            {
                this.RequestTimer = null;
            }
            #endregion

            // ActionBeforeStop runs while the source is still open.
            ActionBeforeStop();

            Logger.Device.LogVerbose("Stopping Source");
            //Close Source connections
            SourceUsed.Stop();
            
            Logger.Device.LogVerbose("Stopping Calc Thread");
            //Stop CalcThread
            runCalcThread = false;

            Logger.Device.LogVerbose("Closing Database");
            //Close DB con
            DbConnection.Close();

            //Write to database dataset finished
            DbProject.HandleRawDatasets(DbConnectionString, DbDataTableList, DeviceId, ProjectId, DbProjBaseChannelId, true);

            // Stop can be called from the calculation thread itself when a file ends or an error
            // occurs.
            Active = false;
        }
        
        public string StartResultToString (StartResult start)
        { 
            // Every StartResult value has its own text. The default branch is reached only by
            // values outside the enum.
            switch (start)
            {
                case StartResult.Unknown:
                    return "Device Status is Unknown";
                case StartResult.Ok:
                    return "Device Start OK";
                case StartResult.FailInvalidFile:
                    return "The selected File was checked as invalid for this device";
                case StartResult.FailNoFileGiven:
                    return "There was no file given / selected for the file based Source";
                case StartResult.FailActionAfterStart:
                    return "The ActionAfterStart methode failed";
                case StartResult.FailSourceNotStartable:
                    return "The Source for the Device is not startable. (Maybe port in use or file blocked)";
                case StartResult.FailNoSourceGiven:
                    return "There was no source selected for the Device";
                default:
                    return "Unknown Device status : " + Enum.GetName(typeof (StartResult), start);
                
            }
        }

        /// <summary>
        /// The explicit numbers keep each result's integer value fixed.
        /// </summary>
        public enum StartResult : int
        {
            Unknown = 00,
            Ok = 01,
            FailInvalidFile = 02,
            FailNoFileGiven = 03,
            FailActionAfterStart = 04,
            FailSourceNotStartable = 05,
            FailNoSourceGiven = 06,
            Disabled = 07,
            NoLicense = 08,
            NoStart = 09
        }

        #endregion

        #region "Database"

        /// <summary>
        /// Methode to return a list of available table columns for the specific device
        /// </summary>
        /// <param name="table">Normal datatable where no tablespecific name was used</param>
        /// <returns>List of colum names as string</returns>
        public List<string> GetTableColumns(string table)
        {
            //Creates a data structure which holds a list of sensor for each channel
            MySqlConnection myConnection = null;
            MySqlDataReader myReader = null;
            var retValue = new List<string>();
            try
            {
                myConnection = new MySqlConnection(DbConnectionString);
                myConnection.Open();
                // Doubling backticks keeps the table name inside the quoted identifier.
                var queryText = string.Format("DESCRIBE `{0}`;", table.Replace("`", "``"));
                var queryCommand = new MySqlCommand(queryText, myConnection);
                myReader = queryCommand.ExecuteReader();
                
                while (myReader.Read())
                {
                    // Column names are returned in lower case. On error the list is empty or
                    // partial.
                    retValue.Add(myReader.GetString("Field").ToLower());
                }
            }
            catch (MySqlException ex)
            {
                Logger.Device.LogError(string.Format("MySQL Error: {0}", ex));
            }
            catch (Exception ex)
            {
                Logger.Device.LogError(string.Format("Error: {0}", ex));
            }
            finally
            {
                if (myReader != null)
                    myReader.Close();
                if (myConnection != null)
                    myConnection.Close();
            }

            return retValue;
        }

        /// <summary>
        /// Methode to get highest sensor order number for specific device channel
        /// </summary>
        /// <param name="devId">Id of the device</param>
        /// <param name="channel">Channel of the device</param>
        /// <returns>Highest sensor order number, 0 if none</returns>
        public int GetLastSensorOrder(int devId, int channel)
        {
            //Creates a data structure which holds a list of sensor for each channel
            MySqlConnection myConnection = null;
            MySqlDataReader myReader = null;
            var retValue = 0;

            try
            {
                myConnection = new MySqlConnection(DbConnectionString);
                myConnection.Open();
                var queryText = string.Format("Select max(`Order`) from sensors where DeviceID = {0} AND Channel = {1};", devId, channel);
                var queryCommand = new MySqlCommand(queryText, myConnection);
                
                myReader = queryCommand.ExecuteReader();
                myReader.Read();
                // MAX over no rows gives NULL, which is returned as 0. Errors also return 0.
                retValue = myReader.IsDBNull(0) ? 0 : myReader.GetInt32(0);
            }
            catch (MySqlException ex)
            {
                Logger.Device.LogError(string.Format("MySQL Error: {0}", ex));
            }
            catch (Exception ex)
            {
                Logger.Device.LogError(string.Format("Error: {0}", ex));
            }
            finally
            {
                if (myReader != null)
                    myReader.Close();
                if (myConnection != null)
                    myConnection.Close();
            }

            return retValue;
        }

        public List<string> GetSensorNames(string connectionString, int deviceId, int deviceChannel)
        {
            //Creates a data structure which holds a list of sensor for each channel
            MySqlConnection myConnection = null;
            MySqlDataReader myReader = null;
            var retValue = new List<string>();

            try
            {
                myConnection = new MySqlConnection(connectionString);
                myConnection.Open();
                // Only visible sensors are returned, in ascending Order.
                var queryText = string.Format("SELECT * FROM sensors WHERE DeviceID = {0} AND Channel = {1} AND Visible > 0 ORDER BY sensors.Order ASC;", deviceId, deviceChannel);
                var queryCommand = new MySqlCommand(queryText, myConnection);
                
                myReader = queryCommand.ExecuteReader();
                while (myReader.Read())
                {
                    retValue.Add(myReader.GetString("Title"));
                }
            }
            catch (MySqlException ex)
            {
                Logger.View.LogError(string.Format("MySQL Error: {0}", ex));
            }
            catch (Exception ex)
            {
                Logger.View.LogError(string.Format("Error: {0}", ex));
            }
            finally
            {
                if (myReader != null)
                    myReader.Close();
                if (myConnection != null)
                    myConnection.Close();
            }

            return retValue;
        }
        
        public int GetSensorIdbyGuid(Guid SensorGuid)
        {
            //Creates a data structure which holds a list of sensor for each channel
            MySqlConnection myConnection = null;
            MySqlDataReader myReader = null;
            // The result stays -1 when no sensor has this Guid or the query fails.
            int retValue = -1;

            try
            {
                myConnection = new MySqlConnection(DbConnectionString);
                myConnection.Open();
                var queryText = String.Format("Select Id from sensors where sensors.Guid = \"{0}\";", SensorGuid);
                var queryCommand = new MySqlCommand(queryText, myConnection);

                myReader = queryCommand.ExecuteReader();
                if (myReader.HasRows)
                {
                    myReader.Read();
                    retValue = myReader.GetInt32("Id");
                }
            }
            catch (MySqlException ex)
            {
                Logger.View.LogError(string.Format("MySQL Error: {0}", ex));
            }
            catch (Exception ex)
            {
                Logger.View.LogError(string.Format("Error: {0}", ex));
            }
            finally
            {
                if (myReader != null)
                    myReader.Close();
                if (myConnection != null)
                    myConnection.Close();
            }

            return retValue;
        }


        /// <summary>
        /// Method to reconfigure sensors in list. Goes through sensorlist and prepare an insert statement 
        /// to the sensor reconfig table. > returns the reconfigid in table.
        /// </summary>
        /// <param name="newSens">List of sensors to reconfigure</param>
        /// <param name="dataTable">Data table the reconfiguration belongs to</param>
        /// <param name="useId">Id of introduced reconfig - if not selected create new</param>
        /// <returns>returns the reconfigid in table.</returns>
        public int RunSensorReconfigure(List<Sensor> newSens, string dataTable, int? useId)
        {
            int renameId;
            if (!useId.HasValue)
            {
                // A new id is one above the highest already in the table. For example, a maximum
                // of 7 gives 8.
                renameId = DbData.GetMaxSensorReconfigId(DbConnectionString, dataTable) + 1;
            }
            else
            {
                renameId = useId.Value;
            }
            #region "Create rename sql"
            var insertString = new StringBuilder();

            foreach (var sens in newSens)
            {
                // The rows are joined as "(...), (...)". The AddValue order must match the column
                // list in the INSERT below.
                insertString.Append(insertString.Length > 0 ? ", (" : "(");
                var subString = new StringBuilder();

                Logger.Device.LogVerbose("Insert into Sensorreconfig : '{0}' for Table {1}", sens.Title, dataTable);
                DbDevice.AddValue(renameId, 4, ref subString);
                DbDevice.AddValue(sens.Id, 4, ref subString);
                DbDevice.AddValue(sens.Title, 0, ref subString);
                DbDevice.AddValue(sens.TitleNew, 0, ref subString);
                DbDevice.AddValue(Enum.GetName(typeof(SensorTypesBase), sens.TypeBase), 0, ref subString);
                DbDevice.AddValue(Enum.GetName(typeof(SensorTypesDetail), sens.TypeDetail), 0, ref subString);
                DbDevice.AddValue(sens.ValueUnitName, 0, ref subString);
                DbDevice.AddValue(sens.ValueUnit, 0, ref subString);
                DbDevice.AddValue(sens.ValueSymbol, 0, ref subString);
                DbDevice.AddValue(sens.Description, 0, ref subString);

                insertString.Append(subString);
                insertString.Append(")");
            }
            #endregion

            // With an empty sensor list nothing is written, but the id is still returned.
            if (insertString.Length > 0)
            {

                MySqlConnection myConnection = null;
                MySqlDataReader myReader;
                myConnection = new MySqlConnection(DbConnectionString);
                myConnection.Open();
                var myCommand = myConnection.CreateCommand();
                myCommand.CommandText = string.Format("INSERT INTO `sensor_reconfig` ({0}) VALUES {1};", 
                    "`RenameId`,`SensorId`,`BaseTitle`,`Title`,`TypeBase`,`TypeDetail`,`UnitName`, `Unit`,`Symbol`,`Description`", insertString);
                // The reader is used only to read RecordsAffected.
                myReader = myCommand.ExecuteReader();

                Logger.Device.LogDebug("Rows affected : {0}", myReader.RecordsAffected);

                myReader.Close();
                myConnection.Close();
            }

            return renameId;
        }

        /// <summary>
        /// Creates a data table and a project channel for an additional channel.
        /// </summary>
        /// <param name="channelNr">Number of the device channel</param>
        /// <returns>Id of the created project channel</returns>
        public int AddChannel(int channelNr)
        {
            //Create data-channel
            var table = DbData.CreateDataTable(this.DbConnectionString, this.DeviceId, channelNr);

            //Create new project channel with new | clone Id
            return DbProject.CreateChannel(this.DbConnectionString, this.ProjectId, this.DeviceId, channelNr, this.ChannelCount + 1, table);
        }

        #endregion

        #endregion
    }
}
