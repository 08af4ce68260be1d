using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;




namespace SolsaFen.Export
{
    ///<summary>
    /// Stellt statische Hilfsfunktionen bereit, um werte in aufgrund von Farbskalen in Farben umzurechnen
    ///</summary>
    public static class ColorHelper
    {

        ///<summary>
        /// 2-Farben Skala (z.B weiß-schwarz) einstellen
        ///</summary>
        ///<param name="value">Wert</param>
        ///<param name="minValue">Wert an denen minColor angezeigt wird</param>
        ///<param name="maxValue">Wert an denen maxColor angezeigt wird</param>
        ///<param name="minColor">Farbe, die bei minValue angezeigt werden soll</param>
        ///<param name="maxColor">Farbe, die bei maxValue angezeigt werden soll</param>
        ///<returns>Berechnete Farbe aus 2-Farb-Skala abhängig von Wert</returns> 
        public static System.Drawing.Color GetColorFrom2ColorScale(double value, double minValue, double maxValue, System.Drawing.Color minColor, System.Drawing.Color maxColor)
        {
            // WENN ( Max=Min ) => Schwarz
            if (Math.Abs(maxValue - minValue) < 0.0000000001)
            {
                // A range narrower than 1e-10 has no usable scale and always yields opaque black
                // instead of dividing by almost zero.
                return System.Drawing.Color.FromArgb(255, 0, 0, 0);
            }

            // Grenzen beschneiden, Bereiche außerhalb der Grenzen bekommen gleiche Farben
            if (maxValue > minValue)
            {
                if (value > maxValue)
                {
                    value = maxValue;
                }
                else if (value < minValue)
                {
                    value = minValue;
                }
            }
            else
            {
                if (value < maxValue)
                {
                    value = maxValue;
                }
                else if (value > minValue)
                {
                    value = minValue;
                }
            }
            // ex. min -5mGs, max., 5mGs, val 3mGs, ( 3 - (-5) ) / ( 5 - (-5) ) = 0,8
            double pct = (value - minValue) / (maxValue - minValue);


            // Each channel is interpolated on its own; alpha is not, and the result is always
            // opaque.
            double red = minColor.R + (maxColor.R - minColor.R) * pct;
            double green = minColor.G + (maxColor.G - minColor.G) * pct;
            double blue = minColor.B + (maxColor.B - minColor.B) * pct;

            // ByteColor clamps and rounds each channel, e.g. 127.5 becomes 128 under the banker's
            // rounding of Convert.ToByte.
            return System.Drawing.Color.FromArgb(255, (int)ByteColor(red), (int)ByteColor(green),
                                    (int)ByteColor(blue));
        }



        ///<summary>
        /// 3-Farben Skala (z.B weiß-rot-schwarz) einstellen
        ///</summary>
        ///<param name="value">Wert</param>
        ///<param name="minValue">Wert an denen minColor angezeigt wird</param>
        ///<param name="maxValue">Wert an denen maxColor angezeigt wird</param>
        ///<param name="minColor">Farbe, die bei minValue angezeigt werden soll</param>
        ///<param name="maxColor">Farbe, die bei maxValue angezeigt werden soll</param>
        ///<param name="midColor">Farbe, die genau in Mitte von minValue und maxValue angezeigt werden soll</param>
        ///<returns>Berechnete Farbe aus 3-Farb-Skala abhängig von Wert</returns> 
        public static System.Drawing.Color GetColorFrom3ColorScale(double value, double minValue, double maxValue, System.Drawing.Color minColor, System.Drawing.Color midColor, System.Drawing.Color maxColor)
        {
            // WENN ( Max=Min ) => Schwarz
            if (Math.Abs(maxValue - minValue) < 0.0000000001)
            {
                // As in the two-colour scale, an empty range returns opaque black.
                return System.Drawing.Color.FromArgb(255, 0, 0, 0);
            }

            // Grenzen beschneiden, Bereiche außerhalb der Grenzen bekommen gleiche Farben
            if (maxValue > minValue)
            {
                if (value > maxValue)
                {
                    value = maxValue;
                }
                else if (value < minValue)
                {
                    value = minValue;
                }
            }
            else
            {
                if (value < maxValue)
                {
                    value = maxValue;
                }
                else if (value > minValue)
                {
                    value = minValue;
                }
            }


            // berechnet Mittelpunkt der Skala, ab dem die Werte im unteren Intervall (näher minValue) oder im oberen Intervall (näher maxValue)
            // in die jeweilig ermittelte Farbe ausgerechnet wird
            double mid = (maxValue - minValue) * 0.5 + minValue;
            bool useMinMid = false;
            // For a reversed range the upper half lies below mid, so the test flips; a value
            // exactly at mid uses the lower half and gets midColor.
            if (maxValue > minValue && value > mid)
            {
                useMinMid = true;
            }
            else if (maxValue < minValue && value < mid)
            {
                useMinMid = true;
            }
            double red;
            double green;
            double blue;
            if (useMinMid)
            {
                // Example: min 0, max 10, value 7.5 gives (7.5 - 5) / (10 - 5) = 0.5, halfway
                // between midColor and maxColor.
                double pct = (value - mid) / (maxValue - mid);
                red = midColor.R + (maxColor.R - midColor.R) * pct;
                green = midColor.G + (maxColor.G - midColor.G) * pct;
                blue = midColor.B + (maxColor.B - midColor.B) * pct;
            }
            else
            {
                // Example: min 0, max 10, value 2.5 gives 2.5 / 5 = 0.5, halfway between minColor
                // and midColor.
                double pct = (value - minValue) / (mid - minValue);
                red = minColor.R + (midColor.R - minColor.R) * pct;
                green = minColor.G + (midColor.G - minColor.G) * pct;
                blue = minColor.B + (midColor.B - minColor.B) * pct;
            }
            return System.Drawing.Color.FromArgb(255, (int)ByteColor(red), (int)ByteColor(green),
                                    (int)ByteColor(blue));
        }

     
        /// <summary>
        /// Clamps to 0..255 before Convert.ToByte, which would otherwise throw for values outside
        /// the byte range.
        /// </summary>
        private static byte ByteColor(double value)
        {
            if (value > 255)
            {
                value = 255;
            }
            if (value < 0)
            {
                value = 0;
            }
            return Convert.ToByte(value);
        }

      
        ///<summary>
        /// Wandelt Farbe in HEX-String um, Format RRGGBB
        ///</summary>
        ///<param name="c">Farbe die umgewandelt werden soll</param>
        ///<returns>String im Format "#RRGGBB"</returns> 
        public static string ColorToHexRGB(System.Drawing.Color c)
        {
            char[] hexDigits = {'0', '1', '2', '3', '4', '5', '6', '7',
                            '8', '9', 'A', 'B', 'C', 'D', 'E', 'F'};
            byte[] bytes = new byte[3];
            bytes[0] = c.R;
            bytes[1] = c.G;
            bytes[2] = c.B;
            char[] chars = new char[bytes.Length * 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                int b = bytes[i];
                // The high nibble comes first, so 171 (0xAB) becomes "AB"; alpha is dropped.
                chars[i * 2] = hexDigits[b >> 4];
                chars[i * 2 + 1] = hexDigits[b & 0xF];
            }
            return "#" + new string(chars);
        }

        ///<summary>
        /// Wandelt Farbe in HEX-String um, Format BBGGRR
        ///</summary>
        ///<param name="c">Farbe die umgewandelt werden soll</param>
        ///<returns>String im Format "#BBGGRR"</returns> 
        public static string ColorToHexBGR(System.Drawing.Color c)
        {
            char[] hexDigits = { '0', '1', '2', '3', '4', '5', '6', '7',
                            '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };
            byte[] bytes = new byte[3];
            // Same as ColorToHexRGB but with the channel order reversed, e.g. red 255, blue 0
            // gives "#0000FF".
            bytes[0] = c.B;
            bytes[1] = c.G;
            bytes[2] = c.R;
            char[] chars = new char[bytes.Length * 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                int b = bytes[i];
                chars[i * 2] = hexDigits[b >> 4];
                chars[i * 2 + 1] = hexDigits[b & 0xF];
            }
            return "#" + new string(chars);
        }

        ///<summary>
        /// Wandelt HEX-String in Farbe um
        ///</summary>
        ///<param name="hexValue"> muss im Format "#RRGGBB" vorliegen</param>
        ///<returns>Eingabe in Farbe umgewandelt</returns> 
        public static System.Drawing.Color ColorFromHex(string hexValue)
        {
            // ColorTranslator.FromHtml also accepts named HTML colours and throws on text it
            // cannot parse.
            return ColorTranslator.FromHtml(hexValue);
        }
    }
}
