/*
 * Holds one greeting text entry (id, text, name); GreetingUI fetches the text through
 * ConfigContext using a greeting value's GreetingValue as the id.
 */
using UnityEngine;

public class GreetingTextModel
{
    private int id;

    private string text;
    private string name;

    //id
    public void setId(int outId)
    {
        this.id = outId;
    }
    public int getId()
    {
        return this.id;
    }

    //text
    public void setText(string outText)
    {
        this.text = outText;
    }
    public string getText()
    {
        return this.text;
    }

    //name
    public void setName(string outName)
    {
        this.name = outName;
    }
    public string getName()
    {
        return this.name;
    }

}
