// Stand-in for EZ GUI's IEZLinkedListItem: an item that carries its own links in an EZLinkedList (the list,
// its iterator and node classes are the game's own, in src). Only the setters are declared, as the node sets them.
public interface IEZLinkedListItem<T>
{
	T prev { set; }
	T next { set; }
}
