/*
 * Defines the PRO model of the same charger family. Like PolaronAcDc, it keeps every behaviour of
 * PolaronEx and overrides only the descriptive data. The constructor runs the base setup with the
 * given connection string and enumSource flag. It then sets the title, German product description,
 * device Guid and picture, and stamps a fixed Guid onto each of sensors 0 to 25 of the list the
 * base built.
 */
using System.Net.Sockets;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Welvoria
{
    /// <summary>
    /// No members beyond the constructor; reading values, connecting and the sensor list all come
    /// from PolaronEx.
    /// </summary>
    public class PolaronPro : PolaronEx
    {
        /// <summary>
        /// The arguments go straight to PolaronEx and are not inspected here, so any checking of
        /// the connection string happens in the base class.
        /// </summary>
        public PolaronPro(string connStrinng, bool enumSource)
            : base(connStrinng, enumSource)
        {
            this.Title = "Polaron PRO";
            this.Description = "Das Welvoria/DORDETEC POLARON PRO COMBO Ladegerät ist mit einem DOCKING SMPS Netzteil ausgestattet. Der POLARON PRO hat zwei Ladeanschlüsse und hat folgende Merkmale: Erster Ausgang Max 500W/24V (Max260W/12V) und 2. Ausgang Max 30W/3A. Ausgestattet mit einem 3.0 Farbtouchdisplay.";
            // This device Guid is a fixed literal and must stay distinct from the one used by
            // PolaronAcDc, or the two models could not be told apart by it.
            this.Guid = new Guid("{ac8acea8-4ec2-44cb-8c4c-9d40fe67aaf1}");

            // This needs a PolaronPro image in the project resources; without it the build fails.
            this.Image = Properties.Resources.PolaronPro;

            // The 26 indices written here assume the base constructor has already created at least
            // that many sensors in this order; each literal names the sensor at that position, not
            // a particular measurement.
            this.Sensors[0].Guid = new Guid("{a9d704bd-70b3-406e-ba36-2a7c94cc256f}");
            this.Sensors[1].Guid = new Guid("{a6ff797e-8cdc-4d69-bd18-2118f40defe3}");
            this.Sensors[2].Guid = new Guid("{4463e692-d2ac-4bc0-9839-293a545f6fef}");
            this.Sensors[3].Guid = new Guid("{f9837fa2-dba8-4fb3-8ca4-3641e882c179}");
            this.Sensors[4].Guid = new Guid("{d7389641-fd1a-440b-b6c2-fd7e379e2192}");
            this.Sensors[5].Guid = new Guid("{b20723eb-36b0-41a1-9aad-5b9caf0ea026}");
            this.Sensors[6].Guid = new Guid("{2ad3ddcc-e908-42c6-a790-74018b10095f}");
            this.Sensors[7].Guid = new Guid("{98cfe136-86b3-4a8d-939d-6ca6123660d8}");
            this.Sensors[8].Guid = new Guid("{86f9f71e-9008-49ac-b4da-9e32f7e43e4c}");
            this.Sensors[9].Guid = new Guid("{74b1473a-8fc7-40b6-a8cd-b9b9bca6c215}");
            this.Sensors[10].Guid = new Guid("{4a414ba4-29c0-403c-8bd4-06afcb54688d}");
            this.Sensors[11].Guid = new Guid("{a39b01ae-968f-4467-b9ec-1ddda28b0945}");
            this.Sensors[12].Guid = new Guid("{20b6642b-289d-4c7c-86d1-60f762895bc1}");
            this.Sensors[13].Guid = new Guid("{ae501ddb-b76c-45c2-adba-951ad86c8e52}");
            this.Sensors[14].Guid = new Guid("{39528b47-7e79-4de2-94a9-adaea141c19b}");
            this.Sensors[15].Guid = new Guid("{6c442c29-834d-4cad-ad60-9c6e8c69a699}");
            this.Sensors[16].Guid = new Guid("{fad13e9e-287c-4723-aa21-751c80a7c1cd}");
            this.Sensors[17].Guid = new Guid("{cabbfcfc-f109-458e-abf2-6993830378fc}");
            this.Sensors[18].Guid = new Guid("{2f030b47-0576-4e48-b0fb-ca6a0a14bab8}");
            this.Sensors[19].Guid = new Guid("{19c8dd26-5249-4d5d-9b0b-feee4e589f80}");
            this.Sensors[20].Guid = new Guid("{336064f0-364a-452a-9bde-617157feaea7}");
            this.Sensors[21].Guid = new Guid("{3f7d0899-6268-45ab-a0e6-6bff33e37dc6}");
            this.Sensors[22].Guid = new Guid("{c63d9485-9098-4742-8442-ccc0f07eb0ce}");
            this.Sensors[23].Guid = new Guid("{892b992e-b43a-453d-b625-9caea2c7ec7d}");
            this.Sensors[24].Guid = new Guid("{7bd89463-eac3-4b76-b4ce-a7c0c50a7533}");
            this.Sensors[25].Guid = new Guid("{f0194e1c-126b-49f7-9055-6875c3473e97}");
        }
    }
}
