/*
 * Models a client who is also an agent. It adds an agent id, an active flag and a map of teams
 * keyed by int on top of the contact details held by Client, and it can copy itself.
 */
using System.Collections.Generic;

namespace GARTATRO.Models
{
    public class Agent : Client
    {
        private int _agentId;
        private bool _active;
        private Dictionary<int, Team> _teams;

        /// <summary>
        /// Teams is stored as given, not copied, so the caller's dictionary and this agent share
        /// the same entries.
        /// </summary>
        public Agent(int agentid, bool active, int clientid, string name, string image, string userdomain, string username, string email, string company, string department, string address, string telephone, string mobile, string info, string upn, Dictionary<int, Team> teams)
            : base(clientid, name, image, userdomain, username, email, company, department, address, telephone, mobile, info, upn)
        {
            this.AgentID = agentid;
            this.Active = active;
            this.ClientID = clientid;
            this.Name = name;
            this.Image = image;
            this.Userdomain = userdomain;
            this.Username = username;
            this.Email = email;
            this.Company = company;
            this.Department = department;
            this.Address = address;
            this.Telephone = telephone;
            this.Mobile = mobile;
            this.Info = info;
            this.UPN = upn;
            this.Teams = teams;
        }

        public int AgentID
        {
            get { return _agentId; }
            set { _agentId = value; }
        }
        public bool Active
        {
            get { return _active; }
            set { _active = value; }
        }

        public Dictionary<int, Team> Teams
        {
            get { return _teams; }
            set { _teams = value; }
        }

        /// <summary>
        /// This is a shallow copy: the new Agent gets the same Teams dictionary instance, so adding
        /// or removing a team on either object shows in both. Strings and value fields need no
        /// deeper copy.
        /// </summary>
        public Agent Clone()
        {
            return new Agent(this.AgentID, this.Active, this.ClientID, this.Name, this.Image, this.Userdomain, this.Username, this.Email, this.Company, this.Department, this.Address, this.Telephone, this.Mobile, this.Info, this.UPN, this.Teams);
        }
    }
}
