/*
 * Empty subclass of the generic list, visible only inside this assembly.
 */
using System.Collections.Generic;

namespace AgileBasic.Collection {
    internal class List<T> : System.Collections.Generic.List<T> {
    }
}
