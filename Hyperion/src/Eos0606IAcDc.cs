using System;
using System.Drawing;

namespace Hyperion
{
    /// <summary>
    /// Charger EOS 0606I AC/DC
    /// </summary>
    public class Eos0606IAcDc : Charger6S
    {
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="connStrinng">Connection string</param>
        /// <param name="enumSource">Set to true, if the source of the charger has been enumerated. Set to false, if you are creating a dummy</param>
        public Eos0606IAcDc(string connStrinng, bool enumSource)
            : base(connStrinng, enumSource)
        {
            // Locked is cleared explicitly so the model does not depend on the base default.
            Locked = false;
            Title = "EOS 0606I AC/DC";
            // This identifier must differ from the EOS 0606I one even though both derive from
            // Charger6S. That way logs from the AC/DC model are never taken for the plain model.
            Guid = System.Guid.Parse("{F9B2D415-31D0-46B0-A311-7EF69690D821}");

            Image = Hyperion.Properties.Resources.Hyperion_EOS_0606i_AC_DC;

            // These per-channel identifiers are distinct from the EOS 0606I set for the same
            // indices. Logged channels are matched by identifier, not by position alone. Keep each
            // value bound to its index, because logs already recorded refer to these exact
            // identifiers.
            Sensors[0].Guid = Guid.Parse("{DC7BAEBF-B278-4A55-AE2E-0032EF4FBC3A}");
            Sensors[1].Guid = Guid.Parse("{A44ACE2D-C8AE-4761-B5CA-4136EC832FD6}");
            Sensors[2].Guid = Guid.Parse("{111D398F-2D07-436F-8620-1526FEA139ED}");
            Sensors[3].Guid = Guid.Parse("{D93DEA75-648E-4308-A2D0-E718E5B971B2}");
            Sensors[4].Guid = Guid.Parse("{84BE2B24-B435-459D-917E-CEE200602CEC}");
            Sensors[5].Guid = Guid.Parse("{920B1F5F-415D-4F2A-9F9E-7C2C4989C11B}");
            Sensors[6].Guid = Guid.Parse("{E51C5914-49B9-4484-99E7-D3FADC4B412D}");
            Sensors[7].Guid = Guid.Parse("{D5B22BA9-0D30-42A9-BBE8-DAEF4C9E6A7F}");
            Sensors[8].Guid = Guid.Parse("{5D24856F-ECEE-4BA5-ABD4-9220B397EABD}");
            Sensors[9].Guid = Guid.Parse("{4DBFF6B6-E667-4B6A-B4F0-FD1F824984AC}");
            Sensors[10].Guid = Guid.Parse("{7389C821-3D1D-4B31-AAD8-D3760004FC85}");
        }
    }
}
