/*
 * Implements a singly linked circular list. LoopLink keeps only a head reference to LoopLinkNode
 * objects, and the last node's Next points back to head. An empty list is simply a null head.
 * Every operation walks the ring from head and stops when a node's Next is head again, so length,
 * lookup, append and range checks each cost a full or partial traversal. Insert and delete at
 * index 0 also have to find the tail to relink it, because the tail is not stored.
 */
using System;
using UnityEngine;

public class LoopLink<T>
{
    /// <summary>
    /// Each constructor replaces whatever this holds, so a new list starts either empty or with the
    /// given node.
    /// </summary>
    private LoopLinkNode<T> head = new LoopLinkNode<T>();

    public LoopLink()
    {
        head = null;
    }

    /// <summary>
    /// Links the given node to itself, making a one-node ring; any chain already hanging off it is
    /// dropped, and a null node throws.
    /// </summary>
    public LoopLink(LoopLinkNode<T> head)
    {
        this.head = head;
        this.head.Next = this.head;
    }

    public LoopLinkNode<T> Head
    {
        get
        {
            return head;
        }

        set
        {
            head = value;
        }
    }

    /// <summary>
    /// 设置或获取某个索引数值
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public LoopLinkNode<T> this[int index]

    {
        // The range check goes through GetLength, which walks the whole ring, and then the loop
        // walks index steps from head, so one access costs two traversals.
        get
        {
            if (this.IsEmpty())
            {
                throw new Exception("this link is empty!!");
            }

            if (index < 0 || index > this.GetLength() - 1)
            {
                throw new Exception("out of length");
            }

            LoopLinkNode<T> p = head;
            for (int i = 0; i < index; i++)
            {
                p = p.Next;
            }
            return p;
        }
        set
        {
            if (this.IsEmpty())
            {
                throw new Exception("this link is empty!!");
            }

            if (index < 0 || index > this.GetLength() - 1)
            {
                throw new Exception("out of length");
            }
            LoopLinkNode<T> p = head;
            for (int i = 0; i < index; i++)
            {
                p = p.Next;
            }
            // Only the value is copied into the existing node; the passed node is not linked into
            // the ring, so the list's structure stays the same.
            p.Data = value.Data;
        }
    }

    /// <summary>
    /// 链表是否包含数据
    /// </summary>
    /// <returns></returns>
    public bool IsEmpty()
    {
        if (head == null)
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// 清空链表
    /// </summary>
    /// <returns></returns>
    public void Clear()
    {
        head = null;
    }


    /// <summary>
    /// 在尾部加入元素
    /// </summary>
    /// <param name="item"></param>
    public void Append(T item)
    {
        if (this.IsEmpty())
        {
            head = new LoopLinkNode<T>(item);
            head.Next = head;
            return;
        }

        // Walks to the tail, the node whose Next is head, and splices the new node between it and
        // head so the ring stays closed.
        LoopLinkNode<T> itemLink = new LoopLinkNode<T>(item);
        LoopLinkNode<T> p = head;
        while (p.Next != head)
        {
            p = p.Next;
        }
        p.Next = itemLink;
        itemLink.Next = head;
    }


    /// <summary>
    /// 在指定位置插入元素
    /// </summary>
    /// <param name="item"></param>
    /// <param name="index"></param>
    public void InSert(T item, int index)
    {
        if (this.IsEmpty())
        {
            throw new Exception("this link is empty!!");
        }

        // The index must name an existing node, so this inserts before the last node at most,
        // never after it; Append covers the end.
        if (index < 0 || index > this.GetLength() - 1)
        {
            throw new Exception("out of length");
        }

        LoopLinkNode<T> p = head;
        LoopLinkNode<T> itemLink = new LoopLinkNode<T>(item);

        if (index == 0) //如果插在头部，需要特殊处理
        {
            // The tail must point at the new node before head moves, otherwise the ring would
            // still close on the old head.
            while (p.Next != head)
            {
                p = p.Next;
            }
            p.Next = itemLink;
            itemLink.Next = head;
            head = itemLink;
            return;
        }

        // Stops at the node just before the given position; for A,B,C and index 2 it stops at B,
        // giving A,B,X,C.
        for (int i = 0; i < index - 1; i++)
        {
            p = p.Next;
        }

        LoopLinkNode<T> nextNodeItem = p.Next;
        p.Next = itemLink;
        itemLink.Next = nextNodeItem;
    }


    /// <summary>
    /// 获取链表的长度
    /// </summary>
    /// <returns></returns>
    public int GetLength()
    {
        if (this.IsEmpty())
        {
            return 0;
        }
        // Head counts as one, and the loop adds one for each further node until it reaches head
        // again; a single self-linked node yields 1.
        int length = 1;
        LoopLinkNode<T> p = head;
        while (p.Next != head)
        {
            p = p.Next;
            length++;
        }
        return length;
    }


    /// <summary>
    /// 删除某个位置元素
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public void Delete(int index)
    {
        if (this.IsEmpty())
        {
            throw new Exception("this link is empty!!");
        }

        if (index < 0 || index > this.GetLength() - 1)
        {
            throw new Exception("out of Index");
        }
        LoopLinkNode<T> q = head;
        if (index == 0)
        {
            while (q.Next != head)
            {
                q = q.Next;
            }
            // With one node, the tail found is head itself, so removing it leaves the list empty.
            if (q == head)
            {
                head = null;
                return;
            }
            // Head moves to the second node and the tail is relinked to it, so A,B,C becomes B,C.
            head = head.Next;
            q.Next = head;
            return;
        }
        for (int i = 0; i < index - 1; i++)
        {
            q = q.Next;
        }
        // Unlinks the node at index by making its predecessor skip it; for A,B,C and index 1, A
        // then links to C.
        q.Next = q.Next.Next;

    }

    /// <summary>
    /// 获取某个位置的数据
    /// </summary>
    /// <param name="index"></param>
    public T GetItem(int index)
    {
        if (this.IsEmpty())
        {
            throw new Exception("this link is empty!!");
        }
        // There is no length check here, so an index at or past the length keeps walking around
        // the ring: with three nodes, index 4 returns the second value, and a negative index
        // returns head's value.
        LoopLinkNode<T> p = head;
        for (int i = 0; i < index; i++)
        {
            p = p.Next;
        }
        return p.Data;
    }


    /// <summary>
    /// 定位某个元素所在的位置,如果元素存在，返回该元素在列表中的位置，如果元素不存在返回 -1
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public int Locate(T value)
    {
        if (this.IsEmpty())
        {
            throw new Exception("this link is empty!!");
        }
        // Matching uses each node's Data.Equals, so a node holding null throws instead of being
        // compared.
        LoopLinkNode<T> p = head;
        int index = 0;
        while (p.Next != head)
        {
            if (p.Data.Equals(value)) //找到即返回，无须继续查找
            {
                return index;
            }
            p = p.Next;
            index++;
        }
        if (p.Data.Equals(value)) //单独检查最后一个结点是为了兼容链表中只有一个结点的情况
        {
            return index;
        }

        return -1;
    }

    /// <summary>
    /// 打印该链表
    /// </summary>
    public void DisPlay()
    {
        if (this.IsEmpty())
        {
            throw new Exception("this link is empty!!");
        }
        LoopLinkNode<T> q = head;
        // Head is logged before the loop so that a single self-linked node is printed exactly
        // once.
        Debug.Log(q.Data);
        while (q.Next != head)
        {
            q = q.Next;
            Debug.Log(q.Data);
        }
    }

}


/// <summary>
/// 节点定义
/// </summary>
/// <typeparam name="T"></typeparam>
public class LoopLinkNode<T>
{
    private T data;
    private LoopLinkNode<T> next;
    /// <summary>
    /// Nodes start with Next set to null; LoopLink sets Next to close the ring.
    /// </summary>
    public LoopLinkNode()
    {
        data = default(T);
        next = null;
    }

    public LoopLinkNode(T data)
    {
        this.data = data;
        this.next = null;
    }

    public LoopLinkNode(T data, LoopLinkNode<T> item)
    {
        this.data = data;
        this.next = item;
    }

    public T Data
    {
        get
        {
            return data;
        }

        set
        {
            data = value;
        }
    }

    public LoopLinkNode<T> Next
    {
        get
        {
            return next;
        }

        set
        {
            next = value;
        }
    }
}
