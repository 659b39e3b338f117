/*
 * Carries the contact and directory details of a person: an int id plus string fields for name,
 * image, domain and user name, email, company, department, address, phone numbers, free-text info
 * and UPN. Values go in either through the full constructor or one by one through the setters
 * after the empty constructor. Clone makes an independent copy. Agent derives from this class and
 * fills the same fields through the full constructor.
 */
namespace GARTATRO.Models
{
    public class Client
    {
        private int _clientId;
        private string _name;
        private string _image;
        private string _userdomain;
        private string _username;
        private string _email;
        private string _company;
        private string _department;
        private string _address;
        private string _telephone;
        private string _mobile;
        private string _info;
        private string _upn;

        #region constructor

        /// <summary>
        /// No argument is checked, so null strings and a zero or negative id are stored as given.
        /// </summary>
        public Client(int clientId, string name, string image, string userdomain, string username, string email, string company, string department, string address, string telephone, string mobile, string info, string upn)
        {
            this.ClientID = clientId;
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
        }

        /// <summary>
        /// Leaves ClientID at 0 and every string at null until the setters are called.
        /// </summary>
        public Client()
            : base()
        {

        }

        #endregion

        #region properties

        public int ClientID
        {
            get { return _clientId; }
            set { _clientId = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Image
        {
            get { return _image; }
            set { _image = value; }
        }

        public string Userdomain
        {
            get { return _userdomain; }
            set { _userdomain = value; }
        }

        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }

        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        public string Company
        {
            get { return _company; }
            set { _company = value; }
        }

        public string Department
        {
            get { return _department; }
            set { _department = value; }
        }

        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }

        public string Telephone
        {
            get { return _telephone; }
            set { _telephone = value; }
        }

        public string Mobile
        {
            get { return _mobile; }
            set { _mobile = value; }
        }

        public string Info
        {
            get { return _info; }
            set { _info = value; }
        }

        public string UPN
        {
            get { return _upn; }
            set { _upn = value; }
        }

        #endregion

        /// <summary>
        /// Clones the Client instance.
        /// </summary>
        public Client Clone()
        {
            // Strings are immutable, so copying the references gives a fully independent copy. The
            // method is not virtual: called on an Agent through a Client reference, it returns a
            // plain Client without AgentID, Active or Teams.
            return new Client(this.ClientID, this.Name, this.Image, this.Userdomain, this.Username, this.Email, this.Company, this.Department, this.Address, this.Telephone, this.Mobile, this.Info, this.UPN);
        }
    }
}
