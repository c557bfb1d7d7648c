/*
 * One list cell holding its data and links to both neighbours.
 */
namespace LinkedListExample
{
    public class Node<T>
    {
        public T Data;
        public Node<T> Next;
        public Node<T> Previous;

        public Node(T data)
        {
            Data = data;
        }
    }
}
