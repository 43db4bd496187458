/*
 * Holds a list of caption-and-flag entries parsed from "caption,flag" strings, tagged with an
 * element type, and answers whether a caption is marked in use.
 */
using System;
using System.Collections.Generic;

namespace LS2.Class
{
    public class PropertyPeriod
    {
        private string caption = "";
        /// <summary>
        /// Set only from the flag text "1"; any other text leaves it false.
        /// </summary>
        private bool isuse=false;
    
            public bool Isuse
            {
                get
                {
                    return isuse;    
                }
                set
                {
                    isuse=value;
                }
            }

            public string Caption
            {
                get
                {
                    return caption;
                }
                set
                {
                    caption = value;
                }
            }
    }

    public class PropertyPeriods : List<PropertyPeriod>
    {
        /// <summary>
        /// Element type these entries belong to, set by the constructor.
        /// </summary>
        private ElementLabelType option = ElementLabelType.eltNull;
        public ElementLabelType Option
        {
            get
            {
                return option;
            }
            set
            {
                option = value;
            }
        }

        private void AddPropertyPeriod(bool isuse,string caption)
        {
            PropertyPeriod p = new PropertyPeriod();
            p.Caption = caption;
            p.Isuse = isuse;
            Add(p);
        }

        public PropertyPeriods(ElementLabelType o,string[] strs)
        {
            option = o;
            for (int i = 0; i < strs.Length; i++)
            {
                string s = strs[i];
                // Only the first two comma parts are read, so "Date,1,x" gives caption Date in
                // use; a string with no comma throws IndexOutOfRangeException.
                string[] parts = s.Split(new char[] { ',' });
                bool isuse = parts[1] == "1";
                AddPropertyPeriod(isuse, parts[0]);
            }
        }


        public bool IndexOf(string value)
        {
            // Returns the in-use flag of the first entry with an equal caption, or false when none
            // matches.
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Caption == value)
                {
                    return this[i].Isuse;
                }
            }
            return false;
        }

    }
}
