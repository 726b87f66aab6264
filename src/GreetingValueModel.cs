/*
 * Saved state for one greeting slot: Id, Type, GreetingValue (the id used to look up its text) and
 * IsGetThis, which GreetingUI treats as 1 when collected.
 */
using System;
using UnityEngine;

public class GreetingValueModel
{
    private int id;
    private int type;
    private int greetingValueId;
    private int isGetThis;

    public int Id
    {
        set { this.id = value; }
        get { return this.id; }
    }
    public int Type
    {
        set { this.type = value; }
        get { return this.type; }
    }

    public int IsGetThis
    {
        set { this.isGetThis = value; }
        get { return this.isGetThis; }
    }

    public int GreetingValue
    {
        // GreetingValue reads and writes the greetingValueId field.
        set { this.greetingValueId = value; }
        get { return this.greetingValueId; }
    }
}
