// Stand-in for the Gamelogic Extensions BinaryHeap<T> (namespace
// Gamelogic.Extensions.Internal.BinaryHeap), written from the calls in src/AStarPathfinder.cs.
// A binary min-heap ordered by the Comparison given to the constructor: Remove and Peek give the
// element that compares least.
using System;
using System.Collections.Generic;

namespace Gamelogic.Extensions.Internal.BinaryHeap
{
    public class BinaryHeap<T>
    {
        private readonly List<T> items = new List<T>();
        private readonly Comparison<T> comparison;

        public BinaryHeap(Comparison<T> comparison)
        {
            this.comparison = comparison;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public void Add(T item)
        {
            items.Add(item);
            int child = items.Count - 1;

            while (child > 0)
            {
                int parent = (child - 1) / 2;
                if (comparison(items[child], items[parent]) >= 0)
                {
                    break;
                }
                Swap(child, parent);
                child = parent;
            }
        }

        public T Peek()
        {
            if (items.Count == 0)
            {
                throw new InvalidOperationException("The heap is empty.");
            }
            return items[0];
        }

        public T Remove()
        {
            T top = Peek();
            int last = items.Count - 1;
            items[0] = items[last];
            items.RemoveAt(last);

            int parent = 0;
            int count = items.Count;
            while (true)
            {
                int left = parent * 2 + 1;
                if (left >= count)
                {
                    break;
                }
                int right = left + 1;
                int smallest = right < count && comparison(items[right], items[left]) < 0 ? right : left;
                if (comparison(items[smallest], items[parent]) >= 0)
                {
                    break;
                }
                Swap(parent, smallest);
                parent = smallest;
            }

            return top;
        }

        public void Clear()
        {
            items.Clear();
        }

        private void Swap(int a, int b)
        {
            T tmp = items[a];
            items[a] = items[b];
            items[b] = tmp;
        }
    }
}
