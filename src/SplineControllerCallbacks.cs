/*
 * Declares generic linked-list types whose items must implement IEZLinkedListItem. The iterator,
 * node and list keep their current item and links only through setters.
 */
using System.Collections.Generic;
using UnityEngine;

public class EZLinkedListIterator<T> where T : IEZLinkedListItem<T>
{
    protected T cur;
    protected EZLinkedList<T> list;

    public T Current { set { cur = value; } }

    /// <summary>
    /// The iterator hands itself back to the list it belongs to.
    /// </summary>
    public void End()
    {
        list.End(this);
    }
}

/// <summary>
/// A node wraps a value of any type, so values that do not implement the item interface can still
/// be chained through it.
/// </summary>
public class EZLinkedListNode<T> : IEZLinkedListItem<EZLinkedListNode<T>>
{
    public EZLinkedListNode(T v) { val = v; }
    EZLinkedListNode<T> m_prev;
    EZLinkedListNode<T> m_next;

    public T val;

    public EZLinkedListNode<T> prev { set { m_prev = value; } }
    public EZLinkedListNode<T> next { set { m_next = value; } }
}

public class EZLinkedList<T> where T : IEZLinkedListItem<T>
{
    List<EZLinkedListIterator<T>> iters = new List<EZLinkedListIterator<T>>();
    List<EZLinkedListIterator<T>> freeIters = new List<EZLinkedListIterator<T>>();

    protected T head;
    protected T cur;
    protected T nextItem;

    protected int count = 0;

    public T Current { set { cur = value; } }

    public void End(EZLinkedListIterator<T> it)
    {
        
    }

    public void Add(T item)
    {
        
    }

    public void Remove(T item)
    {
        
    }

    public void Clear()
    {
        
    }
}
