/*
 * Reads a range of GPS log rows from a MySQL table and builds a KML document as a string, with a
 * statistics header, sixteen colour styles and two folders of coloured line segments. ExportToKml
 * loads and filters the rows into GpsData records. One pass then computes height, colour-value and
 * vario extremes, the average colour value, the route length via Distance, and the start time.
 * GetIndex puts each record into one of sixteen bands, and the first folder is written from those
 * bands. The same Idx field is then overwritten with vario bands for the second folder, so the two
 * folders must be written in this order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Devart.Data.MySql;
using DevComponents.DotNetBar.Controls;
using LvLogger;
using SolsaFen.Database;

namespace SolsaFen.Export
{
    public static class Kml
    {
        /// <summary>
        /// Splits [min, max] into maxsteps - 1 equal steps and scans the half-open bands [min +
        /// i*step, min + (i+1)*step), returning the 1-based number of the first band that holds
        /// value. There are maxsteps bands but only maxsteps - 1 steps, so the last band starts
        /// exactly at max and max itself gets maxsteps. Example with min 0, max 15 and maxsteps 16:
        /// step is 1, value 7.5 falls in band i = 7 and returns 8, and 15 returns 16. A value
        /// outside every band returns 1, as does any value when min equals max, because step is 0
        /// and every band is empty.
        /// </summary>
        public static int GetIndex(double min, double max, double value, int maxsteps)
        {
            double dist = max - min;
            double step = dist / (maxsteps + -1);
            int idx = 0;
            for (int i = 0; i < maxsteps; i++)
            {
                if (value >= (min + (i * step)) && value < min + ((i + 1) * step))
                {
                    idx = i;
                    break;
                }
            }
            return idx + 1;
        }

        /// <summary>
        /// Rows are read with ID from startId through endId inclusive. An endId of -1 means the
        /// table's highest index from DbData.GetMaxIndex, and a null endId skips the export with a
        /// warning. altiAddon is added to every height before any statistic is taken. colorCol
        /// picks the value behind the first folder's colours and falls back to altiCol when null.
        /// culture formats only the coordinate numbers. Returns the KML text, or an empty string
        /// when nothing was appended.
        /// </summary>
        public static string ExportToKml(string connstring, string datasetName, string tableName, int startId, int? endId, string lonCol,
            string latCol, string altiCol, string colorCol, int altiAddon, ProgressBarX exportProgress, CultureInfo culture)
        {

            var gpsData = new List<GpsData>();
            // Extremes start at the opposite limits, so the first point sets both the minimum and
            // the maximum.
            var maxAlti = double.MinValue;
            var minAlti = double.MaxValue;
            var previousAlti = double.MaxValue;
            double diffAlti = 0;
            double lastDiffAlti = 0;
            var minVario = double.MaxValue;
            var maxVario = double.MinValue;
            var minColorValue = double.MaxValue;
            var maxColorValue = double.MinValue;
            double sumColorValue = 0;

            double distance = 0;
            DateTime startTime = new DateTime();
            var sbKml = new StringBuilder();

            MySqlConnection connection = null;
            MySqlDataReader reader = null;
            try
            {
                connection = new MySqlConnection(connstring);
                connection.Open();
                if (endId == -1)
                    endId = DbData.GetMaxIndex(connstring, tableName);
                if (endId != null)
                {
                    // ID < endId + 1 makes endId inclusive. Each column name is wrapped in
                    // backticks after EscapeIdentifier doubles any backtick inside it. The column
                    // order Date, lon, lat, alti, colour matches reader indexes 0 to 4 below.
                    string sgps =
                        string.Format(
                            "SELECT `Date`,`{0}`,`{1}`,`{2}`,`{3}` FROM {4} WHERE ID >= '{5}' AND ID < '{6}' + 1;",
                            EscapeIdentifier(lonCol), EscapeIdentifier(latCol), EscapeIdentifier(altiCol),
                            EscapeIdentifier(colorCol ?? altiCol), tableName, startId, endId);
                    Logger.Device.LogVerbose(sgps);
                    var commandget = new MySqlCommand(sgps, connection);
                    reader = commandget.ExecuteReader();
                    Logger.Device.LogVerbose("Start Export");
                    while (reader.Read())
                    {
                        // Rows whose longitude or latitude is within 1E-8 of zero are dropped, so
                        // points logged without a position are left out of every statistic and
                        // both tracks.
                        if (Math.Abs(reader.GetDouble(1)) > 1E-8 && Math.Abs(reader.GetDouble(2)) > 1E-8)
                        {
                            gpsData.Add(new GpsData
                            {
                                Time = reader.GetDateTime(0),
                                Lon = reader.GetDouble(1),
                                Lat = reader.GetDouble(2),
                                Height = reader.GetDouble(3) + altiAddon,
                                ColorValue = reader.GetDouble(4)
                            });
                        }
                    }

                    // Points are kept in reading order. The first point's time and the last
                    // point's time therefore bound the flight time, and the distance sums
                    // consecutive pairs.
                    for (int i = 0; i < gpsData.Count; i++)
                    {
                        if (gpsData[i].Height > maxAlti)
                            maxAlti = gpsData[i].Height;
                        if (gpsData[i].Height < minAlti)
                            minAlti = gpsData[i].Height;
                        if (gpsData[i].ColorValue > maxColorValue)
                            maxColorValue = gpsData[i].ColorValue;
                        if (gpsData[i].ColorValue < minColorValue)
                            minColorValue = gpsData[i].ColorValue;
                        sumColorValue += gpsData[i].ColorValue;
                        // previousAlti still holds double.MaxValue only on the first point, which gets
                        // a vario of 0. Every later vario averages the current and previous height
                        // differences. The difference is previous height minus current height, so
                        // a climb gives a negative value.
                        if (previousAlti < double.MaxValue)
                        {
                            // Example with heights 100, 104, 110: the second point gets diffAlti
                            // -4 and, since lastDiffAlti is still 0, a vario of -2. The third
                            // point gets diffAlti -6 and a vario of (-6 + -4) / 2 = -5.
                            diffAlti = previousAlti - gpsData[i].Height;
                            gpsData[i].Vario = (diffAlti + lastDiffAlti) / 2;
                        }
                        else
                            gpsData[i].Vario = 0;
                        if (gpsData[i].Vario < minVario)
                            minVario = gpsData[i].Vario;
                        if (gpsData[i].Vario > maxVario)
                            maxVario = gpsData[i].Vario;
                        previousAlti = gpsData[i].Height;
                        lastDiffAlti = diffAlti;
                        if (i > 0)
                        {
                            // Adds the distance in kilometres between consecutive kept points; the
                            // sum is the route length shown in the statistics.
                            distance += Distance(gpsData[i - 1].Lat, gpsData[i - 1].Lon, gpsData[i].Lat, gpsData[i].Lon, 'K');
                        }
                        else
                            startTime = gpsData[i].Time;
                    }
                    // With no rows kept, index Count - 1 is -1 and this throws. The exception is
                    // caught below, and the method returns an empty string because nothing has
                    // been appended yet.
                    var timespan = gpsData[gpsData.Count - 1].Time - startTime;
                    // From here on sumColorValue holds the mean colour value.
                    sumColorValue /= gpsData.Count;
                    foreach (GpsData data in gpsData)
                    {
                        // Bands 1 to 16 over the colour-value range choose the style of the
                        // segment each point belongs to.
                        data.Idx = GetIndex(minColorValue, maxColorValue, data.ColorValue, 16);
                    }
                    sbKml.AppendLine(@"<?xml version=""1.0"" encoding=""UTF-8""?>");

                    sbKml.AppendLine(@"<kml xmlns=""http://earth.google.com/kml/2.2"">");
                    sbKml.AppendLine(@"  <Document>");
                    sbKml.AppendLine(@"    <open>1</open>");
                    sbKml.AppendLine(@"    <name>LogView KML Konversion</name>");
                    sbKml.AppendLine(@"    <description><![CDATA[<b>Tour statistics</b>");
                    sbKml.AppendLine(@"    <table>");
                    var valueName = colorCol ?? altiCol;
                    // The interpolated numbers in the statistics table use the current culture,
                    // not the culture parameter.
                    sbKml.AppendLine(@"    <tr><td>Maximum " + valueName + @"</td><td>" + $"{maxColorValue:0.00}" + @" </td></tr>");
                    sbKml.AppendLine(@"    <tr><td>Minimum " + valueName + @"</td><td>" + $"{minColorValue:0.00}" + @" </td></tr>");
                    sbKml.AppendLine(@"    <tr><td>Average " + valueName + @"</td><td>" + $"{sumColorValue:0.00}" + @" </td></tr>");
                    sbKml.AppendLine(@"    <tr><td>Maximum height</td><td>" + $"{maxAlti:0.00}" + @" m</td></tr>");
                    sbKml.AppendLine(@"    <tr><td>Minimum height</td><td>" + $"{minAlti:0.00}" + @" m</td></tr>");
                    sbKml.AppendLine(@"    <tr><td>Flight route</td><td>" + $"{distance:0.000}" + @" km</td></tr>");
                    sbKml.AppendLine(@"    <tr><td>Flight time</td><td>" + $"{timespan.Days}d {timespan.Hours}h {timespan.Minutes}m {timespan.Seconds}s" + @"</td></tr>");
                    sbKml.AppendLine(@"    </table>");
                    sbKml.AppendLine(@"    Note: Values can be unreliable due to GPS measurement errors.");
                    sbKml.AppendLine(@"    ]]></description>");
                    // The sixteen styles color1 to color16 match GetIndex results 1 to 16 and run
                    // from green through yellow to red. KML orders colours as alpha, blue, green,
                    // red, so the BGR hex string is used, with its '#' removed and lowercased,
                    // behind ff for full opacity.
                    for (int i = 1; i < 17; i++)
                    {
                        sbKml.AppendLine(@"    <Style id=""color" + i + @"""><LineStyle><color>ff" +
                                         ColorHelper.ColorToHexBGR(ColorHelper.GetColorFrom3ColorScale(i, 1, 16,
                                             System.Drawing.Color.Green, System.Drawing.Color.Yellow,
                                             System.Drawing.Color.Red)).ToLower().Replace("#", string.Empty) +
                                         @"</color><width>1</width></LineStyle></Style>");
                    }
                    sbKml.AppendLine(@"    <Folder>");
                    sbKml.AppendLine(@"      <name>GPS Track - "+valueName+"</name>");
                    sbKml.AppendLine(@"      <open>0</open>");
                    sbKml.AppendLine(@"      <description><![CDATA[Color legend");
                    sbKml.AppendLine(@"      <table width=""100%"">");

                    // Legend rows use the same 15 steps as GetIndex, so each row gives the value
                    // range of the line colour it shows.
                    double valuestep = (maxColorValue - minColorValue) / 15;
                    // Row i covers min + (i - 1) * step to min + i * step. Row 16 runs from max to
                    // max + step, which is the band GetIndex gives only to max itself.
                    for (int i = 1; i < 17; i++)
                    {
                        sbKml.AppendLine(@"        <tr><td BGCOLOR=""" +
                                         ColorHelper.ColorToHexRGB(ColorHelper.GetColorFrom3ColorScale(i, 1, 16,
                                             System.Drawing.Color.Green, System.Drawing.Color.Yellow,
                                             System.Drawing.Color.Red)) + @""">" +
                                         $"{valuestep * (i - 1) + minColorValue:0.00} to {valuestep * (i) + minColorValue:0.00} {"TBD"}" + @"</td></tr>");
                    }

                    sbKml.AppendLine(@"      </table>");
                    sbKml.AppendLine(@"      ]]></description>");

                    // tmp collects the coordinate text of the current segment, written as
                    // lon,lat,height joined by spaces. savedLine holds the last coordinate
                    // appended, so a point identical to the one before it is not repeated within a
                    // segment.
                    var tmp = new StringBuilder();
                    string savedLine = null;
                    // Each pass also looks at point i + 1, so the loop stops one point early. With
                    // fewer than two points, no Placemark is written.
                    for (int i = 0; i < gpsData.Count - 1; i++)
                    {
                        string newLine = gpsData[i].Lon.ToString(culture) + @"," + gpsData[i].Lat.ToString(culture) + @"," + gpsData[i].Height.ToString(culture);
                        if (tmp.Length == 0)
                        {
                            tmp.Append(newLine);
                            savedLine = newLine;
                        }
                        else
                        {
                            if (newLine != savedLine)
                            {
                                tmp.Append(" ");
                                tmp.Append(newLine);
                                savedLine = newLine;
                            }
                        }
                        // On a colour change the next point is appended, closing the segment so
                        // adjacent Placemarks join without a gap. The segment takes the style of
                        // the run it ends. The last pass closes the final segment with the last
                        // point.
                        if (gpsData[i].Idx != gpsData[i + 1].Idx || i == gpsData.Count - 2)
                        {
                            string newPoint = gpsData[i + 1].Lon.ToString(culture) + @"," + gpsData[i + 1].Lat.ToString(culture) + @"," + gpsData[i + 1].Height.ToString(culture);
                            
                            tmp.Append(" ");
                            tmp.Append(newPoint);
                            sbKml.AppendLine(@"      <Placemark>");
                            sbKml.AppendLine(@"        <name>GPS Point(s)</name>");
                            // Example with bands 3, 3, 5: pass 0 starts the segment with point 0,
                            // and pass 1 adds point 1. Pass 1 then sees band 3 against band 5,
                            // appends point 2 and writes one Placemark styled color3.
                            sbKml.AppendLine(@"        <styleUrl>#color" + gpsData[i].Idx + @"</styleUrl>");
                            sbKml.AppendLine(@"        <LineString><extrude>0</extrude>");
                            sbKml.AppendLine(@"        <tessellate>0</tessellate>");
                            sbKml.AppendLine(@"        <altitudeMode>absolute</altitudeMode>");
                            sbKml.AppendLine(@"        <coordinates>" + tmp + @"</coordinates>");
                            sbKml.AppendLine(@"      </LineString></Placemark>");
                            // Clearing tmp makes the next pass start a new segment at point i + 1,
                            // the point that just closed this one.
                            tmp.Clear();
                        }
                    }

                    sbKml.AppendLine(@"    </Folder>");

                    // Idx is overwritten with vario bands here, so the colour-value folder above
                    // must be written before this loop.
                    foreach (GpsData data in gpsData)
                    {
                        data.Idx = GetIndex(minVario, maxVario, data.Vario, 16);
                    }

                    sbKml.AppendLine(@"    <Folder>");
                    sbKml.AppendLine(@"      <name>GPS Climb/Sink Track</name>");
                    sbKml.AppendLine(@"      <open>0</open>");
                    sbKml.AppendLine(@"      <description><![CDATA[Color legend");
                    sbKml.AppendLine(@"      <table width=""100%"">");

                    // The vario legend uses the same band layout, labelled in metres of height
                    // difference; negative values are climbs.
                    valuestep = (maxVario - minVario) / 15;
                    for (int i = 1; i < 17; i++)
                    {
                        sbKml.AppendLine(@"        <tr><td BGCOLOR=""" +
                                         ColorHelper.ColorToHexRGB(ColorHelper.GetColorFrom3ColorScale(i, 1, 16,
                                             System.Drawing.Color.Green, System.Drawing.Color.Yellow,
                                             System.Drawing.Color.Red)) + @""">" +
                                         $"{valuestep * (i - 1) + minVario:0.00} to {valuestep * (i) + minVario:0.00} {"m"}" + @"</td></tr>");
                    }

                    sbKml.AppendLine(@"      </table>");
                    sbKml.AppendLine(@"      ]]></description>");

                    tmp = new StringBuilder();
                    savedLine = null;
                    // The same segmenting as in the first folder, now split wherever the vario
                    // band changes.
                    for (int i = 0; i < gpsData.Count - 1; i++)
                    {
                        string newLine = gpsData[i].Lon.ToString(culture) + @"," + gpsData[i].Lat.ToString(culture) + @"," + gpsData[i].Height.ToString(culture);
                        if (tmp.Length == 0)
                        {
                            tmp.Append(newLine);
                            savedLine = newLine;
                        }
                        else
                        {
                            if (newLine != savedLine)
                            {
                                tmp.Append(" ");
                                tmp.Append(newLine);
                                savedLine = newLine;
                            }
                        }
                        if (gpsData[i].Idx != gpsData[i + 1].Idx || i == gpsData.Count - 2)
                        {
                            string newPoint = gpsData[i + 1].Lon.ToString(culture) + @"," + gpsData[i + 1].Lat.ToString(culture) + @"," + gpsData[i + 1].Height.ToString(culture);

                            tmp.Append(" ");
                            tmp.Append(newPoint);
                            sbKml.AppendLine(@"      <Placemark>");
                            sbKml.AppendLine(@"        <name>GPS Point(s)</name>");
                            sbKml.AppendLine(@"        <styleUrl>#color" + gpsData[i].Idx + @"</styleUrl>");
                            sbKml.AppendLine(@"        <LineString><extrude>0</extrude>");
                            sbKml.AppendLine(@"        <tessellate>0</tessellate>");
                            sbKml.AppendLine(@"        <altitudeMode>absolute</altitudeMode>");
                            sbKml.AppendLine(@"        <coordinates>" + tmp + @"</coordinates>");
                            sbKml.AppendLine(@"      </LineString></Placemark>");
                            tmp.Clear();
                        }
                    }

                    sbKml.AppendLine(@"    </Folder>");
                    // A screen overlay pinned to the top-left corner shows the linked image; a
                    // size of -1 keeps the image's own dimensions.
                    sbKml.AppendLine(@"    <ScreenOverlay id=""LVScreenOverlay"">");
                    sbKml.AppendLine(@"      <name>Powered by LogView Studio</name>");
                    sbKml.AppendLine(@"      <description><![CDATA[Visit us at<br>");
                    sbKml.AppendLine(@"      http://www.vendor.example</br>");
                    sbKml.AppendLine(@"      http://www.vendor.example/forum]]></description>");
                    sbKml.AppendLine(@"      <Icon>");
                    sbKml.AppendLine(@"    	   <href>http://www.vendor.example/Downloads/Logo.gif</href>");
                    sbKml.AppendLine(@"      </Icon>");
                    sbKml.AppendLine(@"      <overlayXY x=""0"" y=""1"" xunits=""fraction"" yunits=""fraction""/>");
                    sbKml.AppendLine(@"      <screenXY x=""0"" y=""1"" xunits=""fraction"" yunits=""fraction""/>");
                    sbKml.AppendLine(@"      <size x=""-1"" y=""-1"" xunits=""fraction"" yunits=""fraction""/>");
                    sbKml.AppendLine(@"    </ScreenOverlay>");
                    sbKml.AppendLine(@"  </Document>");
                    sbKml.AppendLine(@"</kml>");
                    Logger.Device.LogVerbose("Done Export");
                }
                else
                    Logger.Device.LogWarning("No Data to export");
            }
            catch (MySqlException ex)
            {
                // Database errors and any other exception are shown to the user and logged.
                // Neither is rethrown, so the caller receives whatever KML text was built before
                // the failure.
                MessageBox.Show(ex.ToString());
                Logger.View.LogError($"MySQL Error: {ex}");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                Logger.View.LogError($"Error: {ex}");
            }
            finally
            {
                // The reader is closed before the connection, and either may still be null if
                // opening failed.
                reader?.Close();
                connection?.Close();
            }
            return sbKml.ToString();
        }

        /// <summary>
        /// Doubling each backtick keeps a column name that contains one inside its surrounding
        /// backtick quotes. A null name stays null.
        /// </summary>
        private static string EscapeIdentifier(string name)
        {
            return name?.Replace("`", "``");
        }

        /// <summary>
        /// Great-circle distance by the spherical law of cosines. The central angle is turned into
        /// degrees; times 60 gives nautical miles, and times 1.1515 gives statute miles. Unit 'K'
        /// converts to kilometres, 'N' to nautical miles, and any other unit leaves miles. Example:
        /// one degree of latitude along a meridian gives 60 * 1.1515 = 69.09 miles, about 111.19
        /// km.
        /// </summary>
        private static double Distance(double lat1, double lon1, double lat2, double lon2, char unit)
        {
            // Identical points return 0 before Acos, whose argument could round to just above 1
            // and give NaN.
            if (System.Math.Abs(lat1 - lat2) < 0.000000000001 && System.Math.Abs(lon1 - lon2) < 0.000000000001)
                return 0.0;
            var theta = lon1 - lon2;
            double dist = System.Math.Sin(Deg2Rad(lat1)) * System.Math.Sin(Deg2Rad(lat2)) + System.Math.Cos(Deg2Rad(lat1)) * System.Math.Cos(Deg2Rad(lat2)) * System.Math.Cos(Deg2Rad(theta));
            dist = System.Math.Acos(dist);
            dist = Rad2Deg(dist);
            dist = dist * 60 * 1.1515;
            if (unit == 'K')
                dist = dist * 1.609344;
            else if (unit == 'N')
                dist = dist * 0.8684;
            return dist;
        }

        private static double Deg2Rad(double deg)
        {
            return deg * Math.PI / 180.0;
        }

        private static double Rad2Deg(double rad)
        {
            return rad / Math.PI * 180.0;
        }

        /// <summary>
        /// Holds one kept row: position, height with altiAddon included, the colour-column value,
        /// the computed vario, and Idx. Idx is the current style band, used first for colour bands
        /// and then for vario bands.
        /// </summary>
        private class GpsData
        {
            public DateTime Time { get; set; }
            public double Lat { get; set; }
            public double Lon { get; set; }
            public double Height { get; set; }
            public double Vario { get; set; }
            public double ColorValue { get; set; }
            public int Idx { get; set; }
        }
    }
}
