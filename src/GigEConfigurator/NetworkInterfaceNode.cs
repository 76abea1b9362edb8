/*
 * Tree node that carries a Guid alongside its display text; the Guid stays Guid.Empty until the
 * property assigns it.
 */
using System;
using System.Windows.Forms;

namespace GigEConfigurator
{
    class NetworkInterfaceNode : TreeNode
    {
        private Guid guid;

        public Guid Guid
        {
            get { return guid; }
            set { guid = value; }
        }

        public NetworkInterfaceNode()
            : base()
        {
            
        }
    }
}
