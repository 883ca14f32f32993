using System;
using System.Linq;
using System.Xml;
using MelveZo.MessageDialogs;

namespace JalreRa.SearchDialog
{
    public class ParseAddressHelper
    {
        public ParseAddressHelper()
        {

        }

        /// <summary>
        /// Loads and parses the xml file with the general road types they are suppose to list like Road, Ave, Ln, Dr, Pl ect
        /// </summary>
        /// <returns>An xmlnodelist to use in determining the road type</returns>
        public static XmlNodeList GetStreetList()
        {
            XmlNodeList nodelist = null;

            // Load our Configuration File
            System.Reflection.Assembly _assm;
            _assm = System.Reflection.Assembly.GetExecutingAssembly();
            System.IO.Stream strm = _assm.GetManifestResourceStream("JalreRa.SearchDialog.AddressTypes.xml");

            if (strm != null)
            {
                XmlDocument doc = new XmlDocument();
                // The resource name must match the assembly's default namespace, the folder and
                // the file name. If the file is renamed or moved, strm is null.
                doc.Load(strm);

                // Grab the fields from the xml
                nodelist = doc.DocumentElement.ChildNodes;
            }
            else
            {
                // The user gets a message and null is returned. GetStreetType would then throw in
                // its foreach, so callers must check for null.
                TxMessageDialog.Show("Error loading Configuration File!");
            }

            return nodelist;
        }
        /// <summary>
        /// Searches through the address looking for the type of street
        /// * Return Value is always uppercase.
        /// </summary>
        /// <param name="address">The address to search through</param>
        /// <param name="xmlNodes">A xml list from what to lookat for Rd, Ln, Pl, Ave, Dr</param>
        /// <returns>The Rd, Ln, Pl, Ave, Dr it found the address. If none found returns an empty string</returns>
        public static string GetStreetType(string address, XmlNodeList xmlNodes)
        {
            int count = 0;
            string found_value = "";
            // Every child must be an element with a "name" attribute. A comment or text node, or a
            // missing attribute, throws here.
            foreach (XmlElement node in xmlNodes)
            {
                // Matching needs a space before the type and a space or dot after it; a space is
                // added after the address, so a type at its very end is matched too. Comparison is
                // case-insensitive.
                if ((address + " ").ToUpper().IndexOf(" " + node.Attributes["name"].InnerXml.ToUpper() + " ") > -1 || address.ToUpper().IndexOf(" " + node.Attributes["name"].InnerXml.ToUpper() + ".") > -1)
                {
                    // If several types match, the last one in list order wins. count is only
                    // checked against zero.
                    count++;
                    found_value = node.Attributes["name"].InnerXml.ToUpper();
                }
            }

            if (count >= 1)
            {
                return found_value; 
                
            }

            return "";
        }

        public static int GetLocationNumber(string address, ref int road_beginning_location)
        {
            //Determine Street Numbers
            int loc = address.IndexOf(" ");
            int dash_location = -1;
            int am_number = -1;

            // Set before parsing, so the caller gets the first space's position even when -1 is
            // returned.
            road_beginning_location = loc;

            try
            {
                // Throws if the address has no space, because loc is -1 and Substring fails. A
                // non-numeric first token is caught, and then a dash is searched for.
                am_number = Convert.ToInt32(address.Substring(0, loc));
            }
            catch
            {
                // See if the number has a - in there somewhere. like 23-3 6th way SW
                dash_location = loc < 0 ? -1 : (address.Substring(0, loc)).IndexOf("-");
            }

            // A numeric first token of -1 is also returned as -1, so the caller can't tell it from
            // "no number".
            if (am_number == -1 && dash_location == -1)
            {
                return -1;
            }

            if (dash_location > -1)
            {
                try
                {
                    // "23-3 6th" gives 23, the part before the dash. A leading dash gives an empty
                    // string, which makes Convert throw, and the method returns -1.
                    am_number = Convert.ToInt32(address.Substring(0, dash_location));
                }
                catch
                {
                    return -1;
                }
            }

            return am_number;

        }

        public static string GetUnitNumber(string address)
        {
            int start;
            int end;
            //Find the Apt Numbers
            //find the first char in address and then unit and then find the next space after that
            if (address.IndexOf("Unit:") > -1)
            {
                start = address.IndexOf("Unit:");
                // If no space follows, the unit runs to the end of the string.
                end = address.IndexOf(" ", Math.Min(start + 6, address.Length));
                if (end < 0)
                    end = address.Length;
                // "Unit:" is tested before "Unit" so the colon is not taken into the unit value.
                // The search for the end space starts one past the colon, so "Unit: 5B" gives
                // "5B".
                return address.Substring(start + 5, end - start - 5).Trim();
            }

            if (address.IndexOf("Unit") > -1)
            {
                start = address.IndexOf("Unit");
                end = address.IndexOf(" ", Math.Min(start + 5, address.Length));
                if (end < 0)
                    end = address.Length;

                // "Unit 12 Main" gives "12". The check is case-sensitive, so "UNIT" is not found.
                return address.Substring(start + 4, end - start - 4).Trim();
            }

            /*
		     * New code to determine unit numbers dashed in
		     * example: 5-1820 12th st SW
		     * code below will parse out the number 5 and 1820
		     */
            address = address.Trim();
            int loc = address.IndexOf(" ");

            // Needs a space in the trimmed address. Without one, loc is -1 and nothing is parsed. A
            // dash at index 0 is ignored.
            if (loc > -1 && address.Substring(0, loc).IndexOf("-") > 0)
            {
                int dashloc;
                dashloc = address.IndexOf("-");
                // "5-1820 12th" gives dashloc 1 and loc 6, so length is 5 and the result is "1820
                // ". That is the rest of the first token plus the space, and it is not trimmed.
                return address.Substring(dashloc + 1, loc - dashloc);
            }
           
            return "";
        }

        /// <summary>
        /// Determines if the street has a prefix like N W E S ect.
        /// </summary>
        /// <param name="address">The address to search through</param>
        /// <param name="endLocation">Where in the address to we need to stop looking at. almost always the postion the address type is at. Rd Ln Dr</param>
        /// <returns>N, NW, NE, S ect. and empty string if none found</returns>
        public static string GetStreetPrefix(string address, int endLocation, ref int road_beginning_location)
        {
            
            // "BAD" never reaches the caller, because every branch sets prefix. An empty string
            // means no direction was found, or the word was too close to the street type.
            string prefix = "BAD";
            // Order matters: the two-word directions and the spelled-out words are tested before
            // the short forms, so "NORTH WEST" gives NW instead of W, and " NORTH " is tested
            // before " N ".
            if (address.IndexOf("NORTH WEST", 0,endLocation) > 0)
            {
                // The position comes from IndexOf over the whole string, not the range that was
                // searched. The name after the direction must be over 2 characters long. With
                // endLocation 20 and "NORTH WEST" at 5, 20-5-10 = 5 > 2, so the road starts at 15.
                if ((endLocation - address.IndexOf("NORTH WEST") - 10) > 2) //making sure it's not 118 NW NW Rd
                {
                    road_beginning_location = address.IndexOf("NORTH WEST") + 10;
                    prefix = "NW";
                }
                else
                    prefix = "";
            }
            else if (address.IndexOf("NORTH EAST",0,endLocation) > 0)
            {
                if ((endLocation - address.IndexOf("NORTH EAST") - 10) > 2)//making sure it's not 118 NE NE Rd
                {
                    road_beginning_location = address.IndexOf("NORTH EAST") + 10;
                    prefix = "NE";
                }
                else
                    prefix = "";
            }
            else if (address.IndexOf(" NORTH ",0,endLocation) > 0)
            {
                if ((endLocation - address.IndexOf("NORTH ") - 6) > 2)//making sure it's not 118 NE NE Rd
                {
                    road_beginning_location = address.IndexOf("NORTH ") + 6;
                    prefix = "N";
                }
                else
                    prefix = "";
            }
            else if (address.IndexOf(" SOUTH ",0,endLocation) > 0 && address.IndexOf("SOUTH WEST",0,endLocation) < 0 && address.IndexOf("SOUTH EAST",0,endLocation) < 0)
            {
                if ((endLocation - address.IndexOf("SOUTH ") - 6) > 2)//making sure it's not 118 NE NE Rd
                {
                    road_beginning_location = address.IndexOf("SOUTH ") + 6;
                    prefix = "S";
                }
                else
                    prefix = "";
            }
            else if (address.IndexOf("SOUTH WEST",0,endLocation) > 0)
            {
                if ((endLocation - address.IndexOf("SOUTH WEST") - 10) > 2)//making sure it's not 118 NW NW Rd
                {
                    road_beginning_location = address.IndexOf("SOUTH WEST") + 10;
                    prefix = "SW";
                }
                else
                    prefix = "";
            }
            else if (address.IndexOf("SOUTH EAST",0,endLocation) > 0)
            {
                if ((endLocation - address.IndexOf("SOUTH EAST") - 10) > 2)//making sure it's not 118 NE NE Rd
                {
                    road_beginning_location = address.IndexOf("SOUTH EAST") + 10;
                    prefix = "SE";
                }
                else
                    prefix = "";
            }
            else if (address.IndexOf(" EAST ",0,endLocation) > 0)
            {
                if ((endLocation - address.IndexOf("EAST ") - 5) > 2)//making sure it's not 118 E E Rd
                {
                    road_beginning_location = address.IndexOf("EAST ") + 5;
                    prefix = "E";
                }
                else
                    prefix = "";

            }
            else if (address.IndexOf(" WEST ",0,endLocation) > 0)
            {
                if ((endLocation - address.IndexOf("WEST ") - 5) > 2)//making sure it's not 118 W W Rd
                {
                    road_beginning_location = address.IndexOf("WEST ") + 5;
                    prefix = "W";
                }
                else
                    prefix = "";
            }
            else if (address.IndexOf(" NE ",0,endLocation) > 0)
            {
                // Short forms skip the length check. The road begins just after the trailing
                // space, for example at index+4 for " NE ".
                road_beginning_location = address.IndexOf(" NE ") + 4;
                prefix = "NE";
            }
            else if (address.IndexOf(" NW ",0,endLocation) > 0)
            {
                road_beginning_location = address.IndexOf(" NW ") + 4;
                prefix = "NW";
            }
            else if (address.IndexOf(" SE ",0,endLocation) > 0)
            {
                road_beginning_location = address.IndexOf(" SE ") + 4;
                prefix = "SE";
            }
            else if (address.IndexOf(" SW ",0,endLocation) > 0)
            {
                road_beginning_location = address.IndexOf(" SW ") + 4;
                prefix = "SW";
            }
            else if (address.IndexOf(" N ",0,endLocation) > 0)
            {
                road_beginning_location = address.IndexOf(" N ") + 3;
                prefix = "N";
            }
            else if (address.IndexOf(" S ",0,endLocation) > 0)
            {
                road_beginning_location = address.IndexOf(" S ") + 3;
                prefix = "S";
            }
            else if (address.IndexOf(" E ",0,endLocation) > 0)
            {
                road_beginning_location = address.IndexOf(" E ") + 3;
                prefix = "E";
            }
            else if (address.IndexOf(" W ",0,endLocation) > 0)
            {
                road_beginning_location = address.IndexOf(" W ") + 3;
                prefix = "W";
            }
            else
            {
                prefix = "";
            }

            return prefix;
        }

        /// <summary>
        /// Determines if the street has a suffix in it.
        /// </summary>
        /// <param name="address">The address to search through</param>
        /// <param name="startLocation">Where in the address are we going to start at. Usually and almost always the postion the address type is at. Rd Ln Dr</param>
        /// <returns>N, NW, NE, S ect. and empty string if none found</returns>
        public static string GetStreetSuffix(string address, int startLocation)
        {
            string suffix = "";

            // Unlike the prefix search, this has no end bound and no length check. Any direction
            // anywhere after startLocation counts, and the same order of two-word forms first is
            // used. A space is added after the address, so a direction at its very end is found too.
            address += " ";
            if (address.IndexOf("NORTH WEST",startLocation) > 0)
            {
                suffix = "NW";
            }
            else if (address.IndexOf("NORTH EAST", startLocation) > 0)
            {
                 suffix = "NE";
            }
            else if (address.IndexOf(" NORTH ",startLocation) > 0)
            {
                suffix = "N";
            }
            else if (address.IndexOf(" SOUTH ",startLocation) > 0 && address.IndexOf("SOUTH WEST",startLocation) < 0 && address.IndexOf("SOUTH EAST",startLocation) < 0)
            {
                suffix = "S";
            }
            else if (address.IndexOf("SOUTH WEST",startLocation) > 0)
            {
                 suffix = "SW";
            }
            else if (address.IndexOf("SOUTH EAST",startLocation) > 0)
            {
                suffix = "SE";
            }
            else if (address.IndexOf(" EAST ",startLocation) > 0)
            {
                suffix = "E";
            }
            else if (address.IndexOf(" WEST ",startLocation) > 0)
            {
                suffix = "W";
            }
            else if (address.IndexOf(" NE ",startLocation) > 0)
            {
                suffix = "NE";
            }
            else if (address.IndexOf(" NW ",startLocation) > 0)
            {
                suffix = "NW";
            }
            else if (address.IndexOf(" SE ",startLocation) > 0)
            {
                suffix = "SE";
            }
            else if (address.IndexOf(" SW ",startLocation) > 0)
            {
                suffix = "SW";
            }
            else if (address.IndexOf(" N ",startLocation) > 0)
            {
                suffix = "N";
            }
            else if (address.IndexOf(" S ",startLocation) > 0)
            {
                suffix = "S";
            }
            else if (address.IndexOf(" E ",startLocation) > 0)
            {
                suffix = "E";
            }
            else if (address.IndexOf(" W ",startLocation) > 0)
            {
                suffix = "W";
            }

            return suffix;
        }
    }
}
