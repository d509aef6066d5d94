/*
 * Holds a regular expression that recognises connection strings carrying server, database and
 * credential settings, or a bare user-id and password pair.
 */
using System;

namespace org.structs.root.Logging
{
    public class SensitiveInfoFilter
    {
        /// <summary>
        /// The outermost alternation yields three branches: a full Server;Database;security string,
        /// or a UserId/Password pair alone in either order; key names must contain no spaces.
        /// </summary>
        public static readonly String SQL_CONNECTION_STRING_PATTERN = @"(?:Server|DataSource)=(?:[a-zA-Z0-9_.,?\-](?:\\[a-zA-Z0-9_.,?\-])?){1,30};(?:Database|InitialCatalog)=(?:[a-zA-Z0-9_?]\s?){1,30};(?:IntegratedSecurity|TrustedConnection)=(?:SSPI;|true;|false;(?:(?:UserId|UID)=[a-zA-Z0-9!#$%&'+\-.<=>\[\]_{|}]{1,30};(?:Password|PWD)=[a-zA-Z0-9!#$%&'+\-.<=>\[\]_{|}]{1,30};|(?:Password|PWD)=[a-zA-Z0-9!#$%&'+\-.<=>\[\]_{|}]{1,30};(?:UserId|UID)=[a-zA-Z0-9!#$%&'+\-.<=>\[\]_{|}]{1,30};))|(?:UserId|UID)=[a-zA-Z0-9!#$%&'+\-.<=>\[\]_{|}]{1,30};(?:Password|PWD)=[a-zA-Z0-9!#$%&'+\-.<=>\[\]_{|}]{1,30};|(?:Password|PWD)=[a-zA-Z0-9!#$%&'+\-.<=>\[\]_{|}]{1,30};(?:UserId|UID)=[a-zA-Z0-9!#$%&'+\-.<=>\[\]_{|}]{1,30};";
    }
}
