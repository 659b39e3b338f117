/*
 * Value type linking a mapping string of a given CredentialMappingType and an item id to a list of
 * credentials.
 */
using System;
using System.Collections.Generic;
using GARTATRO.Enums;

namespace GARTATRO.Models
{
    public struct CredentialMapping
    {
        private CredentialMappingType _type;
        private string _mapping;
        private List<Credential> _credentials;
        private string _itemID;

        public CredentialMapping(GARTATRO.Enums.CredentialMappingType type, string mapping, List<Credential> credentials, string itemID)
        {
            // Default-initializes all four fields, so the property setters below can run on a
            // fully assigned struct.
            this = new CredentialMapping();
            
            this.Type = type;
            this.Mapping = mapping;
            this.Credentials = credentials;
            this.ItemID = itemID;
        }

        #region Properties

        public GARTATRO.Enums.CredentialMappingType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string Mapping
        {
            get { return _mapping; }
            set { _mapping = value; }
        }

        public List<Credential> Credentials
        {
            get { return _credentials; }
            set { _credentials = value; }
        }

        public string ItemID
        {
            get { return _itemID; }
            set { _itemID = value; }
        }

        #endregion

        #region Operators

        public CredentialMapping Clone()
        {
            // Copies the fields but passes the same Credentials list, so the clone and the
            // original share one list. Adding or removing a credential through either shows in
            // both.
            return new CredentialMapping(this.Type,this.Mapping,this.Credentials,this.ItemID);
        }

        #endregion
    }
}
