/*
 * Abstract base for user controls that carry an id, a DataStorage and a CurrentLanguageObject, and
 * that flag bad input through InputDataHasError. Derived controls implement UpdateDataObject and
 * use the protected converters to turn IronPython tuple and list data into Hashtable and ArrayList
 * structures of item objects, grouped by a string or int key. The two Find helpers climb from a
 * given control to the top of its parent chain and then search that whole tree by name.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using IronPython.Runtime;
using Tuple = IronPython.Runtime.PythonTuple;
using List = IronPython.Runtime.PythonList;
using BelvaRio.DataHandler;

namespace BelvaRio.Forms
{
	/// <summary>
	/// Summary description for DynamicControl.
	/// </summary>
	public abstract class DynamicControl : System.Windows.Forms.UserControl
	{
        private string id;
        private DataStorage dataobject;
        private CurrentLanguageObject internationalization;
        /// <summary>
        /// Protected so derived controls can set the error flag directly as well as through
        /// InputDataHasError.
        /// </summary>
        protected bool inputDataHasError;

		public abstract void UpdateDataObject();

        public bool InputDataHasError
        {
            get
            {
                return this.inputDataHasError;
            }
            set 
            {
                this.inputDataHasError = value;
            }
        }

        public virtual DataStorage Dataobject
        {
            get
            {
                return this.dataobject;
            }
            set 
            {
                this.dataobject = value;
            }
        }

        public string Id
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

        #region Helper function for derived forms
        /// <summary>
        /// Walks Parent links from c up to the outermost control, then searches that control's
        /// whole subtree for a control named id. The first match is cast to PlaceHolderControl,
        /// giving null if it is of another type. c must have a parent and a match must exist;
        /// otherwise the lookup throws, by null reference or by index out of range.
        /// </summary>
        public PlaceHolderControl FindPlaceHolder(Control c,string id) 
        {
            PlaceHolderControl phc=null;

            Control p=c.Parent;
            Control parent=null;
            while(p!=null) 
            {
                parent=p;
                p=p.Parent;
            }
            phc=parent.Controls.Find(id, true)[0] as PlaceHolderControl;
            return phc;
        }

        /// <summary>
        /// Uses the same root-then-search walk as FindPlaceHolder and casts the first match to
        /// RadioButtonControl, with the same need for a parent and a match.
        /// </summary>
        public RadioButtonControl FindRadioButton(Control c, string id) 
        {
            RadioButtonControl control = null;
            Control p = c.Parent;
            Control parent = null;
            while (p != null) 
            {
                parent = p;
                p = p.Parent;
            }
            control = parent.Controls.Find(id, true)[0] as RadioButtonControl;
            return control;
        }

        public virtual CurrentLanguageObject Internationalization
        {
            get
            {
                return this.internationalization;
            }
            set
            {
                this.internationalization = value;
            }
        }

		#endregion
        /// <summary>
        /// Only stores the id; Dataobject and Internationalization stay null until they are set.
        /// </summary>
        public DynamicControl(string id)
        {
            this.id = id;
        }

        private void InitializeComponent()
        {
            this.AutoSize = true;
            this.Name = "DynamicControl";
            this.Size = new System.Drawing.Size(350, 400);

        
        }

        /// <summary>
        /// Groups (string, int) tuples by their string into lists of ints, keeping input order and
        /// duplicates. For example ("a",1), ("a",2), ("b",0) gives a → [1, 2] and b → [0]. Every
        /// element must be a tuple of a string and an int, or the casts throw.
        /// </summary>
        protected Hashtable VisibleBasedOnRadioButtons(IEnumerable items)
        {
            Hashtable table = new Hashtable();
            foreach (Tuple y in items)
            {
                if (!table.ContainsKey((string)y[0]))
                {
                    ArrayList values = new ArrayList();
                    values.Add((int)y[1]);
                    table.Add((string)y[0], values);
                }
                else
                {
                    ArrayList values = (ArrayList)table[(string)y[0]];
                    values.Add((int)y[1]);

                    table[(string)y[0]] = values;
                }
            }

            return table;
        }

        /// <summary>
        /// Only 3-element tuples are used and other lengths are skipped. Each becomes a
        /// FloatNumberItem from elements 0 and 2, filed under the int in element 1, so ("x",2,"y")
        /// lands in the list at key 2.
        /// </summary>
        protected Hashtable ToQuestionsTableBasedOnRadioButtons(IEnumerable items)
        {
            Hashtable table = new Hashtable();
            foreach (Tuple y in items)
            {
                if (y.Count == 3)
                {
                    FloatNumberItem item = new FloatNumberItem((string)y[0], (string)y[2]);
                    if (!table.ContainsKey((int)y[1]))
                    {
                        ArrayList values = new ArrayList();
                        values.Add(item);
                        table.Add((int)y[1], values);
                    }
                    else
                    {
                        ArrayList values = (ArrayList)table[(int)y[1]];
                        values.Add(item);
                        table[(int)y[1]] = values;
                    }
                }
            }
            return table;
        }

        /// <summary>
        /// Only 5-element tuples are used. The item is built from elements 0, 1, 3 and 4, and the
        /// int in element 2 is the grouping key, so items that share that key share one list in
        /// input order.
        /// </summary>
        protected Hashtable ToRadioButtonQuestionsTableBasedOnRadioButtons(IEnumerable items)
        {
            Hashtable table = new Hashtable();
            foreach (Tuple y in items)
            {
                if (y.Count == 5)
                {
                    RadioButtonItem item = new RadioButtonItem((string)y[0], (string)y[1], (string)y[3], (int)y[4]);

                    if (!table.ContainsKey((int)y[2]))
                    {
                        ArrayList values = new ArrayList();
                        values.Add(item);
                        table.Add((int)y[2], values);
                    }
                    else
                    {
                        ArrayList values = (ArrayList)table[(int)y[2]];
                        values.Add(item);
                        table[(int)y[2]] = values;
                    }
                }
            }
            return table;
        }
        /// <summary>
        /// Each element must be a (string, int) tuple; order is kept and each one becomes one
        /// RadioItem.
        /// </summary>
        protected ArrayList ToArrayList(IEnumerable items)
        {
            ArrayList list = new ArrayList();
            foreach (Tuple y in items)
            {
                RadioItem x = new RadioItem((string)y[0], (int)y[1]);
                list.Add(x);
            }
            return list;
        }

        /// <summary>
        /// Accepts four shapes. A bare string gives TableItem(name, 1, 0); (name, list) gives
        /// TableItem(name, 1, 0, answers); (name, list, a, b) gives TableItem(name, a, b, answers);
        /// and (name, a, b) gives TableItem(name, a, b).
        /// </summary>
        protected ArrayList ToDetailedTableList(IEnumerable items)
        {
            ArrayList list = new ArrayList();
            foreach (object obj in items)
            {
                Tuple t = obj as Tuple;
                if (t != null)
                {
                    List l = t[1] as List;
                    if (l != null)
                    {
                        Hashtable questions = new Hashtable();
                        // Builds the answers from (string, int) pairs; when a name repeats, the
                        // first pair wins and later ones are ignored.
                        foreach (object sub in l)
                        {
                            Tuple q = sub as Tuple;

                            if (!questions.ContainsKey(q[0].ToString()))
                            {
                                questions.Add((string)q[0], (int)q[1]);
                            }
                        }

                        // Any tuple that holds a list and is not exactly two long is read as
                        // having its two ints at positions 2 and 3.
                        if (t.Count == 2)
                        {

                            TableItem item = new TableItem((string)t[0], 1, 0, questions);
                            list.Add(item);
                        }
                        else
                        {
                            TableItem item = new TableItem((string)t[0], (int)t[2], (int)t[3], questions);
                            list.Add(item);
                        }
                    }
                    else
                    {
                        TableItem item = new TableItem((string)t[0], (int)t[1], (int)t[2]);
                        list.Add(item);
                    }
                }
                else
                {
                    // A non-tuple element must be a string, or the cast throws.
                    TableItem item = new TableItem((string)obj, 1, 0);
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// Each element must be a Tuple, because Count is read without a null check. (name, int,
        /// string) gets 1 as its last argument. (name, int, string, int) passes that int through.
        /// (name, int, string, list) gets 1 plus the answers from the list, and (name, int, string,
        /// int, list) passes that int through with the answers.
        /// </summary>
        protected ArrayList ToGraphArrayList(IEnumerable items) 
        {
            ArrayList list = new ArrayList();
            foreach (object obj in items)
            {
                Tuple t = obj as Tuple;
                List l;
                // Only tuples longer than three can carry an answers list, and only as their last
                // element.
                if (t.Count > 3)
                    l = t[t.Count - 1] as List;
                else
                    l = null;
                // A shape that matches none of the four cases, such as a two-element tuple or a
                // five-element tuple without a list, adds nothing to the result.
                if (t.Count == 4 && l == null)
                {
                    GraphItem item = new GraphItem((string)t[0], (int)t[1], (string)t[2],(int)t[3]);
                    list.Add(item);
                }
                if (t.Count == 3 && l == null)
                {
                    GraphItem item = new GraphItem((string)t[0], (int)t[1], (string)t[2],1);
                    list.Add(item);
                }
                if (l != null)
                {
                    Hashtable questions = new Hashtable();
                    foreach (object sub in l)
                    {
                        Tuple q = sub as Tuple;

                        // Duplicate answer names keep their first value, as in
                        // ToDetailedTableList.
                        if (!questions.ContainsKey(q[0].ToString()))
                        {
                            questions.Add((string)q[0], (int)q[1]);
                        }
                    }

                    if (t.Count == 4)
                    {
                        GraphItem item = new GraphItem((string)t[0], (int)t[1], (string)t[2], 1, questions);
                        list.Add(item);
                    }
                    if(t.Count == 5)
                    {
                        GraphItem item = new GraphItem((string)t[0],(int)t[1],(string)t[2],(int)t[3],questions);
                        list.Add(item);
                    }
                }                    
            }

            return list;
        }

        /// <summary>
        /// Every element must be a string; the result keeps input order and is empty for empty
        /// input.
        /// </summary>
        protected string[] ToStringArray(IEnumerable items)
        {
            ArrayList list = new ArrayList();
            foreach (string y in items)
            {
                list.Add(y);
            }

            return (string[])list.ToArray(typeof(string));
        }
	}
}
