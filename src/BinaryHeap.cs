using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Min-heap of floats kept in one static list. The ANode and Node overloads swap a caller's list in
/// step, so nodeList[i] stays paired with heapF[i].
/// </summary>
public class BinaryHeap : MonoBehaviour
{
    /// <summary>
    /// Every caller shares this list, so calls from different searches affect one heap. ResetList
    /// starts a fresh one.
    /// </summary>
    static List<float> heapF = new List<float>();

    public static void ResetList()
    {
        heapF = new List<float>();
    }

    /// <summary>
    /// Appends val and sifts it up. Example: from [2, 5, 7], inserting 1 goes to index 3. Its
    /// parent at (3-1)/2 = 1 holds 5, so they swap; then 1 swaps with 2 at the root, giving [1, 2,
    /// 7, 5].
    /// </summary>
    public static void InsertToHeap(float val)
    {
        // Add the value in the bottom of the heap
        heapF.Add(val);

        // Sifting stops at the root, index 0, which has no parent.
        int current = heapF.Count - 1;
        while (current > 0)
        {
            // floor(n-1/2)
            int ParentPos = (current - 1) / 2;

            // The value we just added is smaller than parent, work out the correct position
            if (heapF[current] < heapF[ParentPos])
            {
                // Writing val into the parent works because the value moving up is always the one
                // just added.
                heapF[current] = heapF[ParentPos];
                heapF[ParentPos] = val;
                current = ParentPos;
            }
            else
            {
                break;
            }
        }

        // Logs the whole heap after every insert, one decimal per value.
        string prnt = string.Empty;
        foreach (float f in heapF)
        {
            prnt += f.ToString("f1") + "  -  ";
        }

        Debug.Log(prnt);
    }

    /// <summary>
    /// Removes the value at pos from the heap.
    /// </summary>
    public static void RemoveFromHeap(int pos)
    {
        // store in the first position
        heapF[pos] = heapF[heapF.Count - 1];
        // The last value fills the hole at pos. When pos is the last index, the value is simply
        // dropped. On an empty heap the indexing throws.
        heapF.RemoveAt(heapF.Count - 1);

        // Current position
        int current = pos;

        // While is not free
        while (current < heapF.Count)
        {
            // left / right child positions
            int leftChild = (current * 2) + 1;
            // Children of index i sit at 2i+1 and 2i+2; for example, index 1 has children 3 and 4.
            int rightChild = (current * 2) + 2;
            // The strict > below means equal children resolve to the left one here. The Node and
            // ANode versions use >= and pick the right.
            int leastChild = leftChild;
            // Trail swapping until no childs are available
            if (rightChild < heapF.Count && heapF[leftChild] > heapF[rightChild])
            {
                leastChild = rightChild;
            }

            // At a leaf the left child index is past the end, so this bound check ends the sift.
            if (leastChild < heapF.Count && heapF[current] > heapF[leastChild])
            {
                float tmp = heapF[current];
                heapF[current] = heapF[leastChild];
                heapF[leastChild] = tmp;
                current = leastChild;
            }
            else
            {
                break;
            }
        }

        // Debug
        string prnt = string.Empty;
        foreach (float f in heapF)
        {
            prnt += f.ToString("f1") + "  -  ";
        }

        Debug.Log(prnt);
    }

    /// <summary>
    /// The node for val must already be at index heapF.Count in nodeList before the call, because
    /// swaps index nodeList with heap positions.
    /// </summary>
    public static List<ANode> InsertToList(List<ANode> nodeList, float val)
    {
        // Add the value in the bottom of the heap
        heapF.Add(val);

        int current = heapF.Count - 1;
        while (current > 0)
        {
            // floor(n-1/2)
            int ParentPos = (current - 1) / 2;

            // The value we just added is not greater than parent, work out the correct position
            if (heapF[current] <= heapF[ParentPos])
            {
                // Swap heaps
                float tmp = heapF[current];
                heapF[current] = heapF[ParentPos];
                heapF[ParentPos] = tmp;

                ANode tmpN = nodeList[current];
                nodeList[current] = nodeList[ParentPos];
                nodeList[ParentPos] = tmpN;

                current = ParentPos;
            }
            else
            {
                break;
            }
        }

        // The same list, reordered in place, is returned.
        return nodeList;
    }

    /// <summary>
    /// Removes a value at pos.
    /// </summary>
    public static List<ANode> RemoveFromList(List<ANode> nodeList, int pos)
    {
        // store in the first position
        heapF[pos] = heapF[heapF.Count - 1];
        // Only heapF is trimmed here. nodeList is swapped alongside heapF but never shortened, so
        // its entries match heapF only if they matched before the call.
        heapF.RemoveAt(heapF.Count - 1);

        // Current position
        int current = pos;

        // While is not free
        while (current < heapF.Count)
        {
            // left / right child positions
            int leftChild = (current * 2) + 1;
            int rightChild = (current * 2) + 2;
            int leastChild = leftChild;
            // Trail swapping until no childs are available
            if (leastChild < heapF.Count)
            {
                if (rightChild < heapF.Count && heapF[leftChild] >= heapF[rightChild])
                {
                    leastChild = rightChild;
                }

                // An equal child still swaps down, so ties move the moved value lower.
                if (leastChild < heapF.Count && heapF[current] >= heapF[leastChild])
                {
                    // Swap heap object
                    float tmp = heapF[current];
                    heapF[current] = heapF[leastChild];
                    heapF[leastChild] = tmp;

                    // Swap node objects, works like a key-value pair
                    ANode tmpN = nodeList[current];
                    nodeList[current] = nodeList[leastChild];
                    nodeList[leastChild] = tmpN;

                    current = leastChild;
                }
                else
                {
                    break;
                }
            }
            else
            {
                break;
            }
        }

        return nodeList;
    }
    
    /// <summary>
    /// Inserts a x value at the end.
    /// Swaps x till its order value is greater than parents.
    /// </summary>
    public static List<Node> InsertToList(List<Node> nodeList, float val)
    {
        // Add the value in the bottom of the heap
        heapF.Add(val);

        int current = heapF.Count - 1;
        while (current > 0)
        {
            // floor(n-1/2)
            int ParentPos = (current - 1) / 2;

            // The value we just added is not greater than parent, work out the correct position
            if (heapF[current] <= heapF[ParentPos])
            {
                // Swap heaps
                float tmp = heapF[current];
                heapF[current] = heapF[ParentPos];
                heapF[ParentPos] = tmp;

                Node tmpN = nodeList[current];
                nodeList[current] = nodeList[ParentPos];
                nodeList[ParentPos] = tmpN;

                current = ParentPos;
            }
            else
            {
                break;
            }
        }

        return nodeList;
    }

    /// <summary>
    /// Removes a value at pos.
    /// </summary>
    public static List<Node> RemoveFromList(List<Node> nodeList, int pos)
    {
        // store in the first position
        heapF[pos] = heapF[heapF.Count - 1];
        heapF.RemoveAt(heapF.Count - 1);

        // Current position
        int current = pos;

        // While not free
        while (current < heapF.Count)
        {
            // left / right child positions
            int leftChild = (current * 2) + 1;
            int rightChild = (current * 2) + 2;
            int leastChild = leftChild;
            // Trail swapping until no childs are available
            if (rightChild < heapF.Count && heapF[leftChild] >= heapF[rightChild])
            {
                // A tie between children picks the right one.
                leastChild = rightChild;
            }

            if (leastChild < heapF.Count && heapF[current] >= heapF[leastChild])
            {
                // Swap heap object
                float tmp = heapF[current];
                heapF[current] = heapF[leastChild];
                heapF[leastChild] = tmp;

                // Swap node objects, works like a key-value pair
                Node tmpN = nodeList[current];
                nodeList[current] = nodeList[leastChild];
                nodeList[leastChild] = tmpN;

                current = leastChild;
            }
            else
            {
                break;
            }
        }

        return nodeList;
    }
}
