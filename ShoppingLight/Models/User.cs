/*
 * A user account record holding a name and a password. Both are written to the record's stored
 * line and read back from it, changed only by escaping.
 */
using System.Collections.Generic;

namespace ShoppingLight.Models
{
    public class User : Record
    {
        public string Name { get; set; }
        public string Password { get; set; }

        public User()
        {
        }

        public User(IDictionary<string, string> fields) : base(fields)
        {
            Name = fields["Name"];
            Password = fields["Password"];
        }

        protected override void AddFields(IDictionary<string, object> fields)
        {
            fields["Name"] = Name;
            fields["Password"] = Password;
        }
    }
}
