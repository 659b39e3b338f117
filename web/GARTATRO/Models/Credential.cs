/*
 * Value type describing a credential by id, name and type, with an Icon string derived from the
 * type when it is constructed.
 */
using System;
using GARTATRO.Enums;

namespace GARTATRO.Models
{
    public struct Credential
    {
        private int _credID;
        private string _name;
        private CredentialType _type;
        public string Icon;

        public Credential(int credID, string name, CredentialType type)
        {
            // Zeroes every field first, so the struct is fully assigned before its property
            // setters may be used.
            this = new Credential();
            this.CredID = credID;
            this.Name = name;
            this.Type = type;
            this.Icon = CredentialTypeMethods.GetIcon(this.Type);
        }

        public int CredID
        {
            get { return _credID; }
            set { _credID = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public CredentialType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        #region Operators

        public Credential Clone()
        {
            // The initializer runs after the constructor, so the copy keeps this Icon even if it
            // was changed after GetIcon set it.
            return new Credential(this.CredID,this.Name,this.Type){Icon=this.Icon};
        }

        #endregion
    }
}
