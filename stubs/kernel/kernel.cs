// Stand-in for the kernel library: named only by a using directive, so its namespace is empty.
namespace kernel
{
}
