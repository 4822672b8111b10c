/*
 * Gives a list of Authenticator objects its own named type, with all list behaviour inherited from
 * List<Authenticator> unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using MinoTia.Types;
using MinoTia.HL7.ITS;
using MinoTia.HL7;

namespace MinoTia.HL7.CDA
{
    [Serializable]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class AuthenticatorCollection : List<Authenticator>
    {
        /// <summary>
        /// Creates an empty list.
        /// </summary>
        public AuthenticatorCollection()
            : base()
        {
        }

    } // class AuthenticatorCollection
}
