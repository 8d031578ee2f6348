/*
 * A List subclass that adds no members of its own.
 */
using System.Collections.Generic;

class BestList<T> : List<T>
{
}
