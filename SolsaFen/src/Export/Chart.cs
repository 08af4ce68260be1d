using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using System.Drawing;
using System.Drawing.Design;
using DevComponents.DotNetBar.Controls;





    namespace SolsaFen.Export
{

    ///<summary>
    /// Stellt Funktionen bereit, um Teechart-Grafiken zu exportieren
    ///</summary>
    public  static class Chart
    {
        ///<summary>
        /// 
        /// Export-Funktion nach Csv-Dateien
        /// 
        /// </summary> 
        /// <param name="chart">Chart-Objekt</param>
        /// <param name="separator">Trennzeichen für csv-Datei</param>
        /// <param name="insertChartTitle">Titel in Excel-Datei einfügen</param>
        /// <param name="insertSeriesNames">Seriennamen (Kanalnamen) in Excel-Datei einfügen</param>
        /// <param name="insertSeriesColors">Farben der Serien (RGB-Hex-Format) in Excel-Datei einfügen</param>
        /// <param name="dateTimeAsDouble">DateTime-Werte als Zahlen exportieren, Default: false <remarks>DateTime-Werte werden als Zahlen exportiert und können Anhand von DateTime.FromOADate(value) in DateTime konvertiert werden</remarks></param>
        /// <param name="exportProgress">Progress-Control, dass Fortschritt des Exports anzeigt. Bei Null kein Fortschritt angezeigt</param>
        /// <returns>CSV-Text, der der exportierten Datei entspricht</returns>
        public static string ExportChartToCsv(TChart chart, string separator, bool insertChartTitle, bool insertSeriesNames, bool insertSeriesColors, bool dateTimeAsDouble, ProgressBarX exportProgress)
        {
         
            // A null chart yields null rather than an empty string, so callers must check for null
            // before writing a file.
            if (chart == null)
            {
                return null;
            }
          
            StringBuilder csvText = new StringBuilder();
            if (insertChartTitle)
            {
                csvText.AppendLine(chart.Header.Text);
            }
            
            if (insertSeriesNames)
            {
                
                // An empty cell above the index column, then the series name above its X and Y
                // columns, so the header columns line up with the data columns written below.
                for (int serieCounter = 0; serieCounter < chart.Series.Count; serieCounter++)
                {
                 
                    csvText.Append(separator);
                    csvText.Append(chart.Series[serieCounter].Title);
                    csvText.Append(separator);
                    csvText.Append(chart.Series[serieCounter].Title);
                }
                
                // Rows end with CRLF explicitly; AppendLine uses the platform newline, which is
                // the same on Windows.
                csvText.Append("\r\n");
            }

            if (insertSeriesColors)
            {
                 // This note line is written only when colours are exported, so the number of
                 // header lines depends on the flags.
                 csvText.AppendLine("## Note: Colors are in RGB Hex Format (#RRGGBB 24 bit)");
                // Laid out like the name line: the colour above the series' X and Y columns.
                for (int serieCounter = 0; serieCounter < chart.Series.Count; serieCounter++)
                {
                    csvText.Append(separator);
                    csvText.Append(ColorHelper.ColorToHexRGB(chart.Series[serieCounter].Color));
                    csvText.Append(separator);
                    csvText.Append(ColorHelper.ColorToHexRGB(chart.Series[serieCounter].Color));
                }
                csvText.Append("\r\n");
            }
      
            // find max-value
            int yValueCount = chart.Series.Cast<BaseLine>().Select(series => series.YValues.Count).Concat(new[] { 0 }).Max();
            csvText.AppendLine("## Note: Date Time format : Day.Month.Year Hour.Minute.Second.Millisecond");
            // Rows run up to the longest series; shorter series get empty cells once their points
            // run out.
            for (int yValueCounter = 0; yValueCounter < yValueCount; yValueCounter++)
            {
                // Each row starts with the point index.
                csvText.Append(yValueCounter);
                csvText.Append(separator);
                for (int serieCounter = 0; serieCounter < chart.Series.Count; serieCounter++)
                {
                    if (serieCounter > 0)
                    {
                        csvText.Append(separator);
                    }
                    // Each series writes two cells, X then Y; the else branch writes one
                    // separator, which together with the next series' leading separator keeps the
                    // column count the same.
                    if (yValueCounter < chart.Series[serieCounter].YValues.Count)
                    {
                        if (dateTimeAsDouble)
                        {
                            csvText.Append(chart.Series[serieCounter].XValues[yValueCounter]);
                        }
                        else
                        {
                        // X values are read as OLE Automation dates, e.g. 0.5 becomes 30.12.1899
                        // 12.00.00.000000.
                        csvText.Append(DateTime.FromOADate(chart.Series[serieCounter].XValues[yValueCounter]).ToString("dd.MM.yyyy HH.mm.ss.ffffff"));
                        }
                        csvText.Append(separator);
                        csvText.Append(chart.Series[serieCounter].YValues[yValueCounter]);
                    }
                    else
                    {
                        csvText.Append(separator);
                    }
                }
                csvText.Append("\r\n");

                // fortschrittsbalken nur alle 5% aktualisieren, da sehr aufwändig und Performance stark leidet
                if (exportProgress != null)
                {
                    // Percent is taken before the row counts as done, so the last row reports
                    // below 100, e.g. 99 of 100 rows gives 99. When yValueCount is 0 the loop
                    // never runs, so this never divides by zero.
                    double d = (yValueCounter*100.0)/yValueCount;
                    int percent = Convert.ToInt32(d);
                    // Convert.ToInt32 rounds, so each multiple of 5 may be hit on several rows or
                    // skipped on none; only those rows touch the control.
                    if (percent%5 == 0)
                    {
                        exportProgress.Value = percent;
                    }
                }
            }

            
         
            return csvText.ToString();
        }


  

    }

   
     
}
