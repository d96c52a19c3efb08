/*
 * Holds a name, SQL text and two axis collections; the constructor sets nothing, so all four start
 * null.
 */
#region Using Directives


#endregion

namespace SyriLio.Core
{
    public class Query
    {    
        public string Name;
        public string Sql;
        public AxisCollection XAxis;
        public AxisCollection YAxis;
        public Query()
            : base()
        {
        }
    }
}
