using System;
using System.Drawing;

namespace Hyperion
{
	/// <summary>
	/// Charger EOS 0606I
	/// </summary>
	public class Eos0606I : Charger6S
	{
		/// <summary>
		/// Constructor 
		/// </summary>
		/// <param name="connStrinng">Connection string</param>
        /// <param name="enumSource">Set to true, if the source of the charger has been enumerated. Set to false, if you are creating a dummy</param>
        public Eos0606I(string connStrinng, bool enumSource)
            : base(connStrinng, enumSource)
		{
            // Locked is cleared explicitly here so this model does not depend on whatever default
            // the base constructor leaves.
            Locked = false;
			Title = "EOS 0606I";
			// This identifier ties logged data to this model, so it must stay fixed and differ
			// from every other charger. Changing it would detach previously logged data from this
			// model.
			Guid = System.Guid.Parse("{8384F01D-A584-47BA-A61A-98138892E157}");

            Image = Hyperion.Properties.Resources.Hyperion_EOS_0606i;

			// Each index keeps its own fixed identifier so logged values stay matched to the right
			// channel. Reordering or editing these would attach old logs to the wrong channel.
			// Guid.Parse throws FormatException on a malformed string, which would make this
			// constructor fail.
			Sensors[0].Guid = Guid.Parse("{81A4EDDC-B8B6-41F3-AB63-745634900967}");
			Sensors[1].Guid = Guid.Parse("{B3016F4B-58E5-41C2-B1B9-124E7E80DFD6}");
			Sensors[2].Guid = Guid.Parse("{7D4EFFC4-F9D3-49C6-AA15-2073885F3A38}");
			Sensors[3].Guid = Guid.Parse("{4C3BD780-74CE-403C-9930-BBD01BFB630C}");
			Sensors[4].Guid = Guid.Parse("{FC5FC95D-6E64-4C6F-9CD5-D52C9584BEFF}");
			Sensors[5].Guid = Guid.Parse("{9AC12F65-05FA-417C-807F-830C20243ED8}");
			Sensors[6].Guid = Guid.Parse("{7FB9CDD8-E0E2-4C2F-9F67-30006FEE2079}");
			Sensors[7].Guid = Guid.Parse("{3EC1FB91-9AA3-4811-A417-1D5DB68038EC}");
			Sensors[8].Guid = Guid.Parse("{FC0CC940-4B05-4EA6-A800-235BD43A7E19}");
			Sensors[9].Guid = Guid.Parse("{3811CCD5-93F2-45B3-A806-4434FF8EA878}");
			Sensors[10].Guid = Guid.Parse("{F398A6BE-1D5C-4C3D-A854-F031A9601372}");
        }
	}
}
