/*
 * ElementItem holds one element's settings: identity, caption, value and visibility are fixed by
 * the constructor, while size limits, format options and the image stay settable. ElementItems is
 * a list of these items that also keeps a group caption, type and position values, and it builds
 * one shared ToolStrip from its items. Each button carries its element's Id in Tag, so a handler
 * can go from a clicked button back to its item through IndexOfItem, or from an Id to its button
 * through IndexOfToolItem. Click and double-click handlers must be attached before ToolBar is
 * read, because that read is when they are wired to the buttons. InitProperty pushes one set of
 * unit, time and date formats onto every item already in the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace LS2.Class
{
    /// <summary>
    /// One toolbar element: its caption, value, size limits, image and format options.
    /// </summary>
    [ListBindable(false)]
    public class ElementItem
    {
      /// <summary>
      /// Filled from the constructor's mode argument and exposed read-only through Type.
      /// </summary>
      private int type = 0;
      private int propertyid = 0;
      private LabelDataOption labeloption = LabelDataOption.ldoNULL;
      private string caption = "";
      private int elvalue = 0;
      private int width = 0;
      private int height = 0;
      private bool multinomial = true;
      private int id = 0;
      private string imagefile="";
      /// <summary>
      /// Owned by this item; the Imagefile setter disposes it before replacing it.
      /// </summary>
      private Bitmap imagemap=null;
      /// <summary>
      /// Fixed at construction; ToolBar leaves out any item whose flag is false.
      /// </summary>
      private bool visible = true;
      /// <summary>
      /// The four size limits are only stored and returned here; nothing in this class compares
      /// width or height against them.
      /// </summary>
      private int maxwidth = 0;
      private int maxheight = 0;
      private int minwidth = 0;
      private int minheight = 0;
      private string displayname = "";
      private bool islabelcorneritemuse = true;
      private bool printunit = false;
      private TimeFormatOption timeformat = TimeFormatOption.NULL;
      private DateFormatOption dateformat = DateFormatOption.NULL;
      private EddyOption eddy = EddyOption.eo0;

      /// <summary>
      /// Public field taken straight from the constructor's Viss argument, so it is null whenever
      /// null was passed.
      /// </summary>
      public PropertyPeriods Visibles = null;

        public bool PrintUnit { get { return printunit; } set { printunit = value; } }
        public TimeFormatOption TimeFormat { get { return timeformat; } set { timeformat = value; } }
        public DateFormatOption DateFormat { get { return dateformat; } set { dateformat = value; } }
        public EddyOption Eddy { get { return eddy; } set {eddy=value; } }

      /// <summary>
      /// Changes only through the constructor or through an Imagefile value naming an existing
      /// file.
      /// </summary>
      public int Width
      {
          get
          {
              return width;
          }
      }

      public int Height
      {
          get
          {
              return height;
          }
      }

      public string DisplayName
      {
          get
          {
              return displayname;
          }
      }

      public bool IslabelcorneritemUse
      {          
          get
          {
              return islabelcorneritemuse;
          }
          set
          {
              islabelcorneritemuse = value;             
          }
      }

      public int MaxWidth
      {
          get
          {
              return maxwidth;
          }
          set
          {
              maxwidth = value;
          }
      }

      public int MaxHeight
      {
          get
          {
              return maxheight;
          }
          set
          {
              maxheight = value;
          }
      }

      public int MinWidth
      {
          get
          {
              return minwidth;
          }
          set
          {
              minwidth = value;
          }
      }

      public int MinHeight
      {
          get
          {
              return minheight;
          }
          set
          {
              minheight = value;
          }
      }

      public bool Visible
      {
          get
          {
              return visible;
          }
      }

      public LabelDataOption LabelOption
      {
          get
          {
              return labeloption;
          }
      }

      public int Id
      {
          get
          {
              return id;
          }
      }

      public bool Multinomial
      {
          get
          {
              return multinomial;
          }
      }

      public int Type
      {
          get
          {
              return type;
          }
      }

      public string Caption
      {
          get
          {
              return caption;                
          }
          set
          {
              caption = value;
          }
      }

      public int PropertyId
      {
          get
          {
              return propertyid;
          }
          set
          {
              propertyid = value;
          }
      }       

      /// <summary>
      /// Returns the constructor's value argument, stored in the elvalue field.
      /// </summary>
      public int Value
      {
          get
          {
              return elvalue;
          }        
      }

      public Bitmap Imagemap
      {
          get
          {
              return imagemap;
          }
      }

      /// <summary>
      /// Setting an image file that exists loads the bitmap and replaces width and height with the
      /// image's size; a missing file leaves the bitmap and size unchanged.
      /// </summary>
      public string Imagefile
      {
          get
          {
              return imagefile;
          }
          set
          {
              // The path is stored before the existence check, so Imagefile reports the new path
              // even when the file is missing and the old bitmap is kept.
              imagefile = value;
              if (System.IO.File.Exists(imagefile))
              {
                  // Frees the previous bitmap's resources before the reference is replaced.
                  if (imagemap != null) imagemap.Dispose();
                  // If the file exists but cannot be read as an image, this throws after the old
                  // bitmap has been disposed, leaving imagemap pointing at a disposed object while
                  // width and height keep their old values.
                  imagemap = new Bitmap(imagefile);
                  width = imagemap.Width;
                  height = imagemap.Height;                  
              }
          }
      }

        /// <summary>
        /// Maps parameters by role rather than position: n becomes Id, mode becomes Type, value
        /// becomes Value and b becomes Visible.
        /// </summary>
        public ElementItem(int n,int mode,int ptyid, string cap,string display, int value,int w,int h,bool mul,LabelDataOption ldop,bool b,PropertyPeriods Viss)
        {
            type = mode;
            propertyid = ptyid;
            caption = cap;
            elvalue = value;
            width = w;
            height = h;
            multinomial = mul;
            id = n;
            labeloption = ldop;
            visible = b;
            displayname = display;
            Visibles = Viss;
        }
    }

    /// <summary>
    /// A group of elements that also builds its own toolbar, with one button per visible element.
    /// </summary>
    public class ElementItems:List<ElementItem>
    {
        private LabelVersion lversion = LabelVersion.lvM3Label;
        
        private ElementLabelType type = ElementLabelType.eltNull;
        private string caption = "";

        /// <summary>
        /// One ToolStrip owned by the group; ToolBar refills this same instance rather than
        /// creating a new one.
        /// </summary>
        private ToolStrip toolbar = new ToolStrip();
        /// <summary>
        /// X, Y, Row and Index are only stored here; Row and Index start from the constructor's
        /// irow and idx.
        /// </summary>
        private int y = 0;
        private int x = 0;
        private int row = 0;
        private int index = 0;

        public int Y
        {
            get
            {
                return y;
            }
            set
            {
                y = value;
            }
        }

        public int X
        {
            get
            {
                return x;
            }
            set
            {
                x = value;
            }
        }
        
        public LabelVersion LVersion
        {
            get
            {
                return lversion;
            }
            set
            {
                lversion = value;
            }
        }

        public int Row
        {
            get
            {
                return row;
            }
            set
            {
                row = value;
            }
        }

        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }

        /// <summary>
        /// Finds a toolbar button by comparing its Tag text with id; buttons without a tag are
        /// skipped, and null is returned when none matches.
        /// </summary>
        public ToolStripItem IndexOfToolItem(int id)
        {
            for (int i = 0; i < toolbar.Items.Count; i++)
            {
                if (toolbar.Items[i].Tag == null)
                    continue;
                // Tag holds the boxed Id set by ToolBar, so comparing text matches it: a tag of 5
                // gives "5", equal to id 5 as text.
                if (toolbar.Items[i].Tag.ToString() == id.ToString())
                {
                    return toolbar.Items[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Linear search by Id; returns the first match or null.
        /// </summary>
        public ElementItem IndexOfItem(int id)
        {
            for (int i = 0; i < Count; i++)
            {
                // Ids are not checked for uniqueness, so duplicates make later items with the same
                // Id unreachable here.
                if (this[i].Id == id)
                {
                    return this[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Each read clears and rebuilds the toolbar from the current items, so the same ToolStrip
        /// instance is returned each time; hidden items get no button.
        /// </summary>
        public ToolStrip ToolBar
        {
            get
            {
                // Old buttons are discarded and new ones are created, so handlers are attached
                // once per button and never stack across rebuilds.
                toolbar.Items.Clear();
                // The strip's name is the text of the group's type value, such as "eltNull" for
                // the default.
                toolbar.Name = type.ToString();
                for (int i = 0; i < this.Count; i++)
                {
                    if (this[i].Visible == false)
                        continue;
                    ToolStripItem p=toolbar.Items.Add(this[i].Caption);
                    // Storing the Id lets the click sender's Tag lead back to the item through
                    // IndexOfItem.
                    p.Tag = this[i].Id;
                    // Buttons get double-click handling only when a double-click handler is
                    // attached at the time the toolbar is read.
                    p.Click += this.onclick;
                    if (this.ondbclick != null)
                    {
                        p.DoubleClick += this.ondbclick;
                        p.DoubleClickEnabled = true;
                    }
                    
                }

                return toolbar;
            }
        }

        /// <summary>
        /// ToolBar reads both events directly, so handlers added after the last read reach no
        /// button until ToolBar is read again.
        /// </summary>
        public event EventHandler onclick = null;

        public event EventHandler ondbclick = null;

        public ElementLabelType Type
        {
            get
            {
                return type;
            }           
        }

        public string Caption
        {
            get
            {
                return caption;
            }
            set
            {
                caption = value;
            }
        }

        /// <summary>
        /// The list starts empty; items are added through Add.
        /// </summary>
        public ElementItems(ElementLabelType mode,string cap,int irow,int idx)
        {
            row = irow;
            index = idx;
            type = mode;
            caption = cap;
        }

        /// <summary>
        /// Applies the same unit, time and date formats to every element in the group.
        /// </summary>
        public void InitProperty(bool uprint, TimeFormatOption tftime, DateFormatOption dfdate)
        {
            // Only items already in the list are changed; items added later keep their defaults of
            // no unit, NULL time format and NULL date format.
            for (int i = 0; i < this.Count; i++)
            {
                ElementItem p = this[i];
                p.PrintUnit = uprint;
                p.TimeFormat = tftime;
                p.DateFormat = dfdate;
            }
        }

        /// <summary>
        /// The parameter order differs from the constructor's: Viss comes before mul, and w and h
        /// follow mul. Arguments are passed on by role, and the new item is returned so the caller
        /// can set its remaining properties.
        /// </summary>
        public ElementItem Add(int n, int mode,int ptyid, string cap, string display, int value,PropertyPeriods Viss, bool mul, int w, int h, LabelDataOption ldop, bool visible)
        {
            ElementItem p = new ElementItem(n, mode, ptyid, cap,display,value,w,h,mul,ldop,visible,Viss);
            // base.Add makes it explicit that the inherited List.Add is called, not this Add
            // overload.
            base.Add(p);
            return p;
        }
    }
}
