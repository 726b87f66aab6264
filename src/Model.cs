/*
 * Base model with an integer ID that starts at -1 and stub implementations of ModelRemote. Its
 * nested ModelStub splits a config string into entries and fields for the model factories.
 */
using System;
using UnityEngine;

public class Model : ModelRemote
{
    public Model()
    {
        this.id = -1;
    }

    public int ID
    {
        get
        {
            return this.id;
        }
        set
        {
            this.id = value;
        }
    }

    /// <summary>
    /// Explicit interface members can be reached only through a ModelRemote reference; here they
    /// only log, and ModelToJsonData returns null.
    /// </summary>
    void ModelRemote.JsonDataToModifiedModel(string jsondata)
    {
        Debug.Log("model");
    }

    string ModelRemote.ModelToJsonData()
    {
        Debug.Log("model");
        return null;
    }

    void ModelRemote.ShowValue()
    {
    }

    private int id;

    public class ModelStub
    {
        /// <summary>
        /// ';' separates entries and ',' separates fields within an entry, so "1,100;2,50" gives
        /// AllElements ["1,100", "2,50"] and SingleElements [["1","100"],["2","50"]]. A null or
        /// empty string leaves both arrays null.
        /// </summary>
        public ModelStub(string stubString)
        {
            this.allElements = null;
            this.singleElements = null;
            if (stubString != null && !stubString.Equals(string.Empty))
            {
                this.allElements = stubString.Split(this.ModelStubFlag.ToCharArray());
            }
            if (this.allElements != null && this.allElements[0] != null)
            {
                this.singleElements = new string[this.allElements.Length][];
                for (int i = 0; i < this.allElements.Length; i++)
                {
                    this.singleElements[i] = this.allElements[i].Split(this.ModelStubElementFlag.ToCharArray());
                }
            }
        }

        public string[] AllElements
        {
            get
            {
                return this.allElements;
            }
            set
            {
                this.allElements = value;
            }
        }

        public string[][] SingleElements
        {
            get
            {
                return this.singleElements;
            }
            set
            {
                this.singleElements = value;
            }
        }

        private string[] allElements;

        private string[][] singleElements;

        private string ModelStubFlag = ";";

        private string ModelStubElementFlag = ",";
    }
}
