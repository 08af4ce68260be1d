/*
 * Defines a charger model that reuses all behaviour of PolaronEx and only replaces the data that
 * identifies it. The constructor first lets the base class build the device from the connection
 * string and the enumSource flag. It then overwrites the title, description, device Guid and
 * picture, and gives each of the first 26 sensors its own Guid. Because this runs after the base
 * constructor, the sensor entries it writes to must already exist by then.
 */
using System.Net.Sockets;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Welvoria
{
    /// <summary>
    /// Declares only a constructor; the sensor list and all other behaviour are inherited from
    /// PolaronEx.
    /// </summary>
    public class PolaronAcDc : PolaronEx
    {
        /// <summary>
        /// Both arguments are passed unchanged to the base constructor and are not read here, so
        /// how they are parsed or used is decided in PolaronEx.
        /// </summary>
        public PolaronAcDc(string connStrinng, bool enumSource)
            : base(connStrinng, enumSource)
        {
            this.Title = "Polaron AC/DC";
            this.Description = "Welvoria/DORDETEC POLARON AC/DC Ladegerät. Der POLARON AC/DC hat zwei Ladeanschlüsse mit folgenden Merkmalen: Je Ausgang DC 120W, AC 60W. ES ist ausgestattet mit einem 3.0 Farbtouchdisplay.";
            // This is a fixed literal, so the model reports the same Guid on every run; changing
            // it gives the model a different identity for any code that matches on it.
            this.Guid = new Guid("{73e9bf73-e358-4573-a1de-4775afa31c55}");

            // The picture is read from the project's compiled resources, so a PolaronAcDc entry
            // must exist there for this line to compile.
            this.Image = Properties.Resources.PolaronAcDc;

            // Guids are assigned by position, 0 through 25, so each one is tied to whatever sensor
            // the base class put at that index; reordering the sensors in PolaronEx would attach
            // these identities to different readings.
            this.Sensors[0].Guid = new Guid("{9efb58ee-dff3-4f33-9bb5-31580f86a2c5}");
            this.Sensors[1].Guid = new Guid("{1af879d7-b28c-46a2-965f-c7ec11263aa8}");
            this.Sensors[2].Guid = new Guid("{cca8a246-bb47-4c06-8a18-bf6d3fd7c47b}");
            this.Sensors[3].Guid = new Guid("{714adf51-7891-47b4-85f2-4299c42a847b}");
            this.Sensors[4].Guid = new Guid("{45f81424-f762-4e34-b8c2-72ff17c7663c}");
            this.Sensors[5].Guid = new Guid("{bae5e72a-b447-4a71-9992-fb80b266388e}");
            this.Sensors[6].Guid = new Guid("{a2679cbf-3b65-42ce-91da-757dec14ce36}");
            this.Sensors[7].Guid = new Guid("{0f398039-f958-404f-9901-7048dda04501}");
            this.Sensors[8].Guid = new Guid("{b432f505-aed6-473a-8cb5-f371b142cbf3}");
            this.Sensors[9].Guid = new Guid("{afe15f0d-5b6f-408b-834e-182ab8a54e3e}");
            this.Sensors[10].Guid = new Guid("{4d9bad65-78e4-49ef-8b85-0b537b75dff6}");
            this.Sensors[11].Guid = new Guid("{0bc548f7-de80-4776-8e6d-2a6bcd51db54}");
            this.Sensors[12].Guid = new Guid("{ed98ade8-3d0c-4a9e-8f74-bce34b89d586}");

            this.Sensors[13].Guid = new Guid("{6e2289b4-7a52-4089-ac81-011c5f1edd0e}");
            this.Sensors[14].Guid = new Guid("{b5486949-4326-43f1-9c9a-aae3c3719478}");
            this.Sensors[15].Guid = new Guid("{02fe7617-e220-4fc1-8144-3f642196528b}");
            this.Sensors[16].Guid = new Guid("{429bcfca-4de4-4bdd-a28d-c4533c2d9fb5}");
            this.Sensors[17].Guid = new Guid("{38429d18-31e0-40aa-8643-c2bd7ed72e1d}");
            this.Sensors[18].Guid = new Guid("{a7d75195-08b2-4575-ac7e-aa156f4e50ea}");
            this.Sensors[19].Guid = new Guid("{afe9f4cb-040c-45bc-9d8e-82a58d84da43}");
            this.Sensors[20].Guid = new Guid("{8c475c80-d324-4df3-afdf-aaff7ac7b099}");
            this.Sensors[21].Guid = new Guid("{e0d405d2-0a14-4c7c-b8d1-ce0a412a9c9d}");
            this.Sensors[22].Guid = new Guid("{db038bf0-6c1c-437a-8588-a87ef146c3ff}");
            this.Sensors[23].Guid = new Guid("{ab87c3c5-23a0-4b6f-822d-d4cf216a4a8c}");
            this.Sensors[24].Guid = new Guid("{5b4bb036-f9ce-4b3a-99ec-cdc69fc93d2f}");
            this.Sensors[25].Guid = new Guid("{3ecb9e42-714b-45ab-a96b-6ec4d3068d1a}");
        }
    }
}
