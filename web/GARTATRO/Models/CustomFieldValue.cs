/*
 * Describes one selectable value of a custom field: an id, a name, two colour strings, a
 * visibility flag and, optionally, a map of HDCustomField entries keyed by int that are linked to
 * the value. The two constructors differ only in whether that map is supplied. Clone rebuilds the
 * object through the fuller constructor.
 */
using System.Collections.Generic;

namespace GARTATRO.Models
{
    public class CustomFieldValue
    {
        private int _cfvID;
        private string _name;
        private string _color1;
        private string _color2;
        private bool _visible;
        private Dictionary<int, HDCustomField> _linkedFields;

        public CustomFieldValue(int customFieldValueId, string name, string color1, string color2, bool visible, Dictionary<int,HDCustomField> linkedFields)
        {
            this.CustomFieldValueID = customFieldValueId;
            this.Name = name;
            this.Color1 = color1;
            this.Color2 = color2;
            this.Visible = visible;

            this.LinkedFields = linkedFields;
        }

        /// <summary>
        /// Leaves LinkedFields null; code reading it must handle that case or assign the map later.
        /// </summary>
        public CustomFieldValue(int customFieldValueId, string name, string color1, string color2, bool visible)
        {
            this.CustomFieldValueID = customFieldValueId;
            this.Name = name;
            this.Color1 = color1;
            this.Color2 = color2;
            this.Visible = visible;
        }

        public int CustomFieldValueID
        {
            get { return _cfvID; }
            set { _cfvID = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Color1
        {
            get { return _color1; }
            set { _color1 = value; }
        }


        public string Color2
        {
            get { return _color2; }
            set { _color2 = value; }
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        public Dictionary<int, HDCustomField> LinkedFields
        {
            get { return _linkedFields; }
            set { _linkedFields = value; }
        }

        /// <summary>
        /// Clones the CustomFieldValue instance. 
        /// </summary>
        public CustomFieldValue Clone()
        {
            // Goes through the six-argument constructor, so a null LinkedFields stays null in the
            // copy. A non-null one is the same dictionary instance, shared by both objects.
            return new CustomFieldValue(this.CustomFieldValueID, this.Name, this.Color1, this.Color2, this.Visible, this.LinkedFields);
        }
    }
}
