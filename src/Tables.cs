using System.Collections.Generic;

namespace CodeGenAPI451
{
    /// <summary>
    /// The tables the caller selected for generation. Generators search it with Find, sort it
    /// with OrderBy and walk it with foreach.
    /// </summary>
    public class Tables : List<Table>
    {
    }
}
