/*
 * Links class-typed items both ways, adding and removing at either end and inserting after a given
 * node. Each method keeps First, Last and Count in step, but callers can overwrite them.
 */
namespace LinkedListExample
{
    /// <summary>
    /// A doubly linked list whose ends and count its users may set directly.
    /// </summary>
    public class DoubleLinkedList<T> where T : class
    {
        public Node<T> First { get; set; }
        public Node<T> Last { get; set; }
        public int Count { get; set; }

        public void AddFirst(T data)
        {
            Node<T> node = new Node<T>(data) { Next = First };
            if (First != null)
                First.Previous = node;
            else
                Last = node;
            First = node;
            Count++;
        }

        public void AddLast(T data)
        {
            Node<T> node = new Node<T>(data) { Previous = Last };
            if (Last != null)
                Last.Next = node;
            else
                First = node;
            Last = node;
            Count++;
        }

        /// <summary>
        /// Puts data after the index-th node, counted from 0.
        /// </summary>
        public void Insert(int index, T data)
        {
            Node<T> after = First;
            for (int i = 0; i < index; i++)
                after = after.Next;
            // Inserting after Last goes through AddLast so that Last moves to the new node. The
            // list must be non-empty and index below Count: index 2 in a 3-node list appends.
            if (after == Last)
            {
                AddLast(data);
                return;
            }
            Node<T> node = new Node<T>(data) { Previous = after, Next = after.Next };
            after.Next.Previous = node;
            after.Next = node;
            Count++;
        }

        /// <summary>
        /// Null when the list is empty.
        /// </summary>
        public T RemoveFirst()
        {
            if (First == null)
                return null;
            Node<T> node = First;
            First = node.Next;
            // When the removed node was the only one, Last is cleared too, so both ends become
            // null.
            if (First != null)
                First.Previous = null;
            else
                Last = null;
            Count--;
            return node.Data;
        }

        public T RemoveLast()
        {
            // Returns null on an empty list, as RemoveFirst does, and a node holding null data
            // also returns null, so the two cases look alike.
            if (Last == null)
                return null;
            Node<T> node = Last;
            Last = node.Previous;
            if (Last != null)
                Last.Next = null;
            else
                First = null;
            Count--;
            return node.Data;
        }
    }
}
