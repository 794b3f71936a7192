/*
 * Marshaling context node whose shared _Needs_Context flag starts false.
 */
namespace msclr.interop
{
    internal class MarshalContextNode : context_node_base
    {
        public static bool _Needs_Context = false;

        public MarshalContextNode()
        {
        }
    }
}
