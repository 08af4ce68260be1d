/*
 * Pairs a text value with an integer tree id, exposed as plain read-write properties that do no
 * validation.
 */
namespace SolsaFen.Database
{
    class TreeStruct
    {

        string text;
        int treeId;

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public int TreeId
        {
            get { return treeId; }
            set { treeId = value; }
        }
    }

   
}
