/*
 * Shows what an OpenFormat Zero stream has defined so far as a details list with one row per
 * column header of each channel, or one placeholder row for a channel that has none. OfzDevice
 * must be set before the form is shown, because the list is filled once on Load and is not
 * refreshed afterwards.
 */
using System.Globalization;
using System.Windows.Forms;

namespace OpenFormat
{
	/// <summary>
	/// Toolbox of the OpenFormat Zero device: lists what the stream's headers have defined so far,
	/// per channel its value format and time mode and per column unit, symbol, factor and offsets.
	/// </summary>
	public class OpenFormatZeroToolbox : Form
	{
		/// <summary>
		/// Filled only by FillChannels, whose item strings follow the nine column titles added in
		/// the constructor, in the same order.
		/// </summary>
		private readonly ListView listChannels;

		public OpenFormatZero OfzDevice { get; set; }

		public OpenFormatZeroToolbox()
		{
			Text = "OpenFormat Zero Toolbox";
			ClientSize = new System.Drawing.Size(760, 320);
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;

			listChannels = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, GridLines = true };
			foreach (var title in new[] { "Channel", "Column", "Unit", "Symbol", "Factor", "Offset", "Sum", "Values", "Time" })
			{
				// Column and Time get wider fixed widths (120 and 200 pixels) because they hold
				// titles and composed time text; every other column is 60.
				listChannels.Columns.Add(title, title == "Column" ? 120 : title == "Time" ? 200 : 60);
			}

			var buttonClose = new Button { Text = "Close", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
			Controls.Add(listChannels);
			Controls.Add(buttonClose);
			AcceptButton = buttonClose;
			CancelButton = buttonClose;

			// Filling on Load rather than in the constructor lets the caller assign OfzDevice
			// after constructing the form.
			Load += (sender, e) => FillChannels();
		}

		private void FillChannels()
		{
			// Clearing first keeps a repeated load from duplicating rows; with no device the list
			// stays empty.
			listChannels.Items.Clear();
			if (OfzDevice == null)
			{
				return;
			}
			for (var chn = 0; chn < OfzDevice.Channels.Count; chn++)
			{
				var channel = OfzDevice.Channels[chn];
				var time = channel.TimeModeUsed.ToString();
				// Given time shows where and in what format the time is read; otherwise the
				// increment is appended only when it is not negative, so a negative value leaves
				// the bare mode name.
				if (channel.TimeModeUsed == OpenFormatZero.TimeMode.TimeGiven)
				{
					time += " (" + channel.TimePosition + ": " + channel.TimeFormat + ")";
				}
				else if (channel.TimeIncrementMs >= 0)
				{
					time += " (" + channel.TimeIncrementMs + " ms)";
				}
				var values = channel.ValueIsHex ? "hex" : "decimal";

				if (channel.ValueInfos.Count == 0)
				{
					// a channel without "$C" header yet
					listChannels.Items.Add(new ListViewItem(new[] { (chn + 1).ToString(), "-", "", "", "", "", "", values, time }));
				}
				// The channel number is shown 1-based, and every column row repeats its channel's
				// value format and time text; numbers follow the user's culture.
				foreach (var sensor in channel.ValueInfos)
				{
					listChannels.Items.Add(new ListViewItem(new[]
						{
							(chn + 1).ToString(), sensor.Title, sensor.ValueUnit, sensor.ValueSymbol,
							sensor.Factor.ToString(CultureInfo.CurrentCulture), sensor.OffsetValue.ToString(CultureInfo.CurrentCulture),
							sensor.OffsetSum.ToString(CultureInfo.CurrentCulture), values, time
						}));
				}
			}
		}
	}
}
