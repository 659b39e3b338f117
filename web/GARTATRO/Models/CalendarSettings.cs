/*
 * Holds one user's calendar view choices: which event type ids are switched off, which agent and
 * team ids the view is filtered to, and whether only the user's own events are shown.
 */
using System.Collections.Generic;

namespace GARTATRO.Models
{
    public class CalendarSettings
    {
        #region Member Variables

        private int _userId;
        private List<int> _disabledET;
        private List<int> _filteredAgents;
        private List<int> _filteredTeams;
        private bool _myEventsOnly;

        #endregion

        #region Constructor

        /// <summary>
        /// Each list is kept as the same instance the caller passed, with no copy and no null
        /// check. Later edits to those lists change these settings, and a null argument stays null.
        /// </summary>
        public CalendarSettings(int userId, List<int> disabledEventTypes, List<int> filteredAgents, List<int> filteredTeams, bool myEventsOnly)
        {
            this.UserID = userId;
            this.DisabledEventTypes = disabledEventTypes;
            this.FilteredAgents = filteredAgents;
            this.FilteredTeams = filteredTeams;
            this.MyEventsOnly = myEventsOnly;
        }
        #endregion

        #region Properties

        public int UserID
        {
            get { return _userId; }
            set { _userId = value; }
        }

        public List<int> DisabledEventTypes
        {
            get { return _disabledET; }
            set { _disabledET = value; }
        }

        public List<int> FilteredAgents
        {
            get { return _filteredAgents; }
            set { _filteredAgents = value; }
        }

        public List<int> FilteredTeams
        {
            get { return _filteredTeams; }
            set { _filteredTeams = value; }
        }

        public bool MyEventsOnly
        {
            get { return _myEventsOnly; }
            set { _myEventsOnly = value; }
        }

        #endregion
    }
}
