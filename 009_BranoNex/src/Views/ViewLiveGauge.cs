using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using SolsaFen.Device;

namespace BranoNex.Views
{
    /// <summary>
    ///     Circular gauge view of two sensors.
    ///     Only the members its caller uses so far; the view itself comes with the gauge issue.
    /// </summary>
    public class ViewLiveGauge : Form
    {
        public Sensor Sensor1 { get; set; }
        public Sensor Sensor2 { get; set; }
        public List<Sensor> SensorValues { get; set; }
        public ComboBoxEx ComboValue1 { get; set; }
        public ComboBoxEx ComboValue2 { get; set; }

        public ViewLiveGauge(ProjectItems.LiveGauge pLvGauge)
        {
            SensorValues = new List<Sensor>();
            ComboValue1 = new ComboBoxEx();
            ComboValue2 = new ComboBoxEx();
        }

        public void Active(bool run)
        {
        }

        public void OnCheckedChanged(object sender, EventArgs e)
        {
        }

        public void DoFormClosing(object sender, FormClosingEventArgs e)
        {
        }
    }
}
