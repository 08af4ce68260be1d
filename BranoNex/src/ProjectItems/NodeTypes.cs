/*
 * Names the kinds of project item as an enum whose members have explicit, consecutive integer
 * values from 0 to 16.
 */
using Gurock.SmartInspect;

using DevComponents.AdvTree;
using DevComponents.DotNetBar.PropertyGridEx;

using SolsaFen;

using BranoNex.Views;
using DevComponents.WinForms.Controllers;
using LvLogger;
using DevComponents.AdvTree.ColumnFilters;

namespace BranoNex.ProjectItems
{
    public enum NodeTypes
    {
        /// <summary>
        /// None holds zero, which is the default of any unassigned NodeTypes value.
        /// </summary>
        None = 0,
        Garbage = 1,
        Device = 2,
        DeviceMonitor = 3,
        Channel = 4,
        RawDataset = 5,
        Folder = 6,
        ChartTest = 7,
        ChartStartStop = 8,
        ChartMoving = 9,
        ChartCompare = 10,
        ChartQuery = 11,
        StaticTable = 12,
        StaticText = 13,
        StaticGps = 14,
        LiveGauge = 15,
        LiveText = 16
    }
}
