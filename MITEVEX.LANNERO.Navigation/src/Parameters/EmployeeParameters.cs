using System;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Defines parameters for navigation to employee registration actions.
    /// </summary>
    [Serializable]
    public class EmployeeParameters : NavigationParametersBase
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance is new.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is new; otherwise, <c>false</c>.
        /// </value>
        public bool IsNew { get; set; }

        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        /// <value>
        /// The name of the user.
        /// </value>
        public string UserName { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeeParameters"/> class.
        /// </summary>
        public EmployeeParameters() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeeParameters"/> class.
        /// </summary>
        /// <param name="isNew">if set to <c>true</c> [is new].</param>
        public EmployeeParameters(bool isNew)
        {
            // UserName stays null, so a query string built from this instance carries no user
            // name.
            IsNew = isNew;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeeParameters" /> class.
        /// </summary>
        /// <param name="isNew">if set to <c>true</c> [is new].</param>
        /// <param name="userName">Name of the user.</param>
        public EmployeeParameters(bool isNew, string userName)
        {
            // The user name goes into the URL unencoded by this class; encoding depends on the
            // serializer.
            IsNew = isNew;
            UserName = userName;
        }
    }
}
