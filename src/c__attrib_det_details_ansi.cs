/*
 * Gives the attribute-detail record a fixed, byte-packed layout for native marshaling with ANSI
 * strings, and converts between it and the PowerBuilder structure c__attrib_det_details. Data
 * comes in through the implicit operator from c__attrib_det_details, which copies a counter, a
 * description and thirty label/value string pairs into the struct. The reverse operator builds a
 * new c__attrib_det_details from the struct. Both operators are implicit, so a plain assignment
 * between the two types runs them with no cast in sight. The Unicode struct below has the same
 * fields and conversions and differs only in how its strings are marshaled.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Structures;



    /// <summary>
    /// Sequential layout makes the native order match the declaration order, so inserting, removing
    /// or reordering a field shifts every later offset. Pack = 1 removes padding, and each string
    /// is marshaled as a pointer. So attrib_ctr sits at offset 0 and desc_txt at offset 4. With 61
    /// strings the struct takes 4 + 61 × 4 = 248 bytes in a 32-bit process, or 4 + 61 × 8 = 492
    /// bytes in a 64-bit one. CharSet.Ansi makes those strings marshal as null-terminated ANSI
    /// text.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct c__attrib_det_details_ansi
    {
        /// <summary>
        /// A fixed 32-bit integer; a default struct leaves it at 0 and every string field null.
        /// </summary>
        public System.Int32 attrib_ctr;
        public string desc_txt;
        /// <summary>
        /// Fields numbered 01 to 30 come in pairs, a _txt string followed by its _data string. Both
        /// operators copy them pair by pair under the same names, so a new pair must be added here
        /// and in both operators.
        /// </summary>
        public string fld_01_txt;
        public string fld_01_data;
        public string fld_02_txt;
        public string fld_02_data;
        public string fld_03_txt;
        public string fld_03_data;
        public string fld_04_txt;
        public string fld_04_data;
        public string fld_05_txt;
        public string fld_05_data;
        public string fld_06_txt;
        public string fld_06_data;
        public string fld_07_txt;
        public string fld_07_data;
        public string fld_08_txt;
        public string fld_08_data;
        public string fld_09_txt;
        public string fld_09_data;
        public string fld_10_txt;
        public string fld_10_data;
        public string fld_11_txt;
        public string fld_11_data;
        public string fld_12_txt;
        public string fld_12_data;
        public string fld_13_txt;
        public string fld_13_data;
        public string fld_14_txt;
        public string fld_14_data;
        public string fld_15_txt;
        public string fld_15_data;
        public string fld_16_txt;
        public string fld_16_data;
        public string fld_17_txt;
        public string fld_17_data;
        public string fld_18_txt;
        public string fld_18_data;
        public string fld_19_txt;
        public string fld_19_data;
        public string fld_20_txt;
        public string fld_20_data;
        public string fld_21_txt;
        public string fld_21_data;
        public string fld_22_txt;
        public string fld_22_data;
        public string fld_23_txt;
        public string fld_23_data;
        public string fld_24_txt;
        public string fld_24_data;
        public string fld_25_txt;
        public string fld_25_data;
        public string fld_26_txt;
        public string fld_26_data;
        public string fld_27_txt;
        public string fld_27_data;
        public string fld_28_txt;
        public string fld_28_data;
        public string fld_29_txt;
        public string fld_29_data;
        public string fld_30_txt;
        /// <summary>
        /// This is the thirtieth and last pair. The layout has room for exactly thirty, with no
        /// array or length field, so every pair is always present and simply carries whatever the
        /// source held.
        /// </summary>
        public string fld_30_data;

        /// <summary>
        /// Builds the struct field by field from a c__attrib_det_details through an object
        /// initializer. Each member is cast with (int) or (string), so the result depends on the
        /// explicit conversions that the source's member types provide. An exception from any one
        /// of them ends the conversion, and no struct is produced.
        /// </summary>
        public static implicit operator c__attrib_det_details_ansi (c__attrib_det_details other)
        {
            // A fresh struct is returned by value, so later writes to its fields do not reach the
            // source object, which is only read.
            return new c__attrib_det_details_ansi
            {
                attrib_ctr = (int)other.attrib_ctr, 
                desc_txt = (string)other.desc_txt, 
                fld_01_txt = (string)other.fld_01_txt, 
                fld_01_data = (string)other.fld_01_data, 
                fld_02_txt = (string)other.fld_02_txt, 
                fld_02_data = (string)other.fld_02_data, 
                fld_03_txt = (string)other.fld_03_txt, 
                fld_03_data = (string)other.fld_03_data, 
                fld_04_txt = (string)other.fld_04_txt, 
                fld_04_data = (string)other.fld_04_data, 
                fld_05_txt = (string)other.fld_05_txt, 
                fld_05_data = (string)other.fld_05_data, 
                fld_06_txt = (string)other.fld_06_txt, 
                fld_06_data = (string)other.fld_06_data, 
                fld_07_txt = (string)other.fld_07_txt, 
                fld_07_data = (string)other.fld_07_data, 
                fld_08_txt = (string)other.fld_08_txt, 
                fld_08_data = (string)other.fld_08_data, 
                fld_09_txt = (string)other.fld_09_txt, 
                fld_09_data = (string)other.fld_09_data, 
                fld_10_txt = (string)other.fld_10_txt, 
                fld_10_data = (string)other.fld_10_data, 
                fld_11_txt = (string)other.fld_11_txt, 
                fld_11_data = (string)other.fld_11_data, 
                fld_12_txt = (string)other.fld_12_txt, 
                fld_12_data = (string)other.fld_12_data, 
                fld_13_txt = (string)other.fld_13_txt, 
                fld_13_data = (string)other.fld_13_data, 
                fld_14_txt = (string)other.fld_14_txt, 
                fld_14_data = (string)other.fld_14_data, 
                fld_15_txt = (string)other.fld_15_txt, 
                fld_15_data = (string)other.fld_15_data, 
                fld_16_txt = (string)other.fld_16_txt, 
                fld_16_data = (string)other.fld_16_data, 
                fld_17_txt = (string)other.fld_17_txt, 
                fld_17_data = (string)other.fld_17_data, 
                fld_18_txt = (string)other.fld_18_txt, 
                fld_18_data = (string)other.fld_18_data, 
                fld_19_txt = (string)other.fld_19_txt, 
                fld_19_data = (string)other.fld_19_data, 
                fld_20_txt = (string)other.fld_20_txt, 
                fld_20_data = (string)other.fld_20_data, 
                fld_21_txt = (string)other.fld_21_txt, 
                fld_21_data = (string)other.fld_21_data, 
                fld_22_txt = (string)other.fld_22_txt, 
                fld_22_data = (string)other.fld_22_data, 
                fld_23_txt = (string)other.fld_23_txt, 
                fld_23_data = (string)other.fld_23_data, 
                fld_24_txt = (string)other.fld_24_txt, 
                fld_24_data = (string)other.fld_24_data, 
                fld_25_txt = (string)other.fld_25_txt, 
                fld_25_data = (string)other.fld_25_data, 
                fld_26_txt = (string)other.fld_26_txt, 
                fld_26_data = (string)other.fld_26_data, 
                fld_27_txt = (string)other.fld_27_txt, 
                fld_27_data = (string)other.fld_27_data, 
                fld_28_txt = (string)other.fld_28_txt, 
                fld_28_data = (string)other.fld_28_data, 
                fld_29_txt = (string)other.fld_29_txt, 
                fld_29_data = (string)other.fld_29_data, 
                fld_30_txt = (string)other.fld_30_txt, 
                fld_30_data = (string)other.fld_30_data
                };
        }

        /// <summary>
        /// Goes the other way: it allocates a new c__attrib_det_details and assigns each struct
        /// field to the member of the same name. This relies on implicit conversions from int and
        /// string in those member types. A default struct therefore passes null strings to every
        /// one of those conversions.
        /// </summary>
        public static implicit operator c__attrib_det_details (c__attrib_det_details_ansi other)
        {
            // A new instance is made on each call, so the result never shares identity with an
            // existing c__attrib_det_details.
            c__attrib_det_details retval = new c__attrib_det_details();
            // The counter is copied first, then desc_txt, then the thirty pairs, matching the
            // field list. Because both operators keep this same order, a missed field is easy to
            // spot.
            retval.attrib_ctr = other.attrib_ctr;
            retval.desc_txt = other.desc_txt;
            retval.fld_01_txt = other.fld_01_txt;
            retval.fld_01_data = other.fld_01_data;
            retval.fld_02_txt = other.fld_02_txt;
            retval.fld_02_data = other.fld_02_data;
            retval.fld_03_txt = other.fld_03_txt;
            retval.fld_03_data = other.fld_03_data;
            retval.fld_04_txt = other.fld_04_txt;
            retval.fld_04_data = other.fld_04_data;
            retval.fld_05_txt = other.fld_05_txt;
            retval.fld_05_data = other.fld_05_data;
            retval.fld_06_txt = other.fld_06_txt;
            retval.fld_06_data = other.fld_06_data;
            retval.fld_07_txt = other.fld_07_txt;
            retval.fld_07_data = other.fld_07_data;
            retval.fld_08_txt = other.fld_08_txt;
            retval.fld_08_data = other.fld_08_data;
            retval.fld_09_txt = other.fld_09_txt;
            retval.fld_09_data = other.fld_09_data;
            retval.fld_10_txt = other.fld_10_txt;
            retval.fld_10_data = other.fld_10_data;
            retval.fld_11_txt = other.fld_11_txt;
            retval.fld_11_data = other.fld_11_data;
            retval.fld_12_txt = other.fld_12_txt;
            retval.fld_12_data = other.fld_12_data;
            retval.fld_13_txt = other.fld_13_txt;
            retval.fld_13_data = other.fld_13_data;
            retval.fld_14_txt = other.fld_14_txt;
            retval.fld_14_data = other.fld_14_data;
            retval.fld_15_txt = other.fld_15_txt;
            retval.fld_15_data = other.fld_15_data;
            retval.fld_16_txt = other.fld_16_txt;
            retval.fld_16_data = other.fld_16_data;
            retval.fld_17_txt = other.fld_17_txt;
            retval.fld_17_data = other.fld_17_data;
            retval.fld_18_txt = other.fld_18_txt;
            retval.fld_18_data = other.fld_18_data;
            retval.fld_19_txt = other.fld_19_txt;
            retval.fld_19_data = other.fld_19_data;
            retval.fld_20_txt = other.fld_20_txt;
            retval.fld_20_data = other.fld_20_data;
            retval.fld_21_txt = other.fld_21_txt;
            retval.fld_21_data = other.fld_21_data;
            retval.fld_22_txt = other.fld_22_txt;
            retval.fld_22_data = other.fld_22_data;
            retval.fld_23_txt = other.fld_23_txt;
            retval.fld_23_data = other.fld_23_data;
            retval.fld_24_txt = other.fld_24_txt;
            retval.fld_24_data = other.fld_24_data;
            retval.fld_25_txt = other.fld_25_txt;
            retval.fld_25_data = other.fld_25_data;
            retval.fld_26_txt = other.fld_26_txt;
            retval.fld_26_data = other.fld_26_data;
            retval.fld_27_txt = other.fld_27_txt;
            retval.fld_27_data = other.fld_27_data;
            retval.fld_28_txt = other.fld_28_txt;
            retval.fld_28_data = other.fld_28_data;
            retval.fld_29_txt = other.fld_29_txt;
            retval.fld_29_data = other.fld_29_data;
            retval.fld_30_txt = other.fld_30_txt;
            retval.fld_30_data = other.fld_30_data;
            // Returns the filled object; the struct passed in is a copy and is left unchanged.
            return retval;
        }
    }

