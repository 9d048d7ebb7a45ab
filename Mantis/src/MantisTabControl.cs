using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Resources;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace Mantis
{
	[ToolboxItem(true),
	ToolboxBitmap(typeof(Bitmap))]
	public class MantisTabControl : System.Windows.Forms.TabControl
	{
		#region "DDK"
		#region private fields
		private const int WM_ERASEBKGND   = 0x14;
		private System.Drawing.SolidBrush brTabForeColorBrush;
		private System.Drawing.SolidBrush brTabBackColorBrush;
		private System.Drawing.Bitmap bpControlArea;
		private System.ComponentModel.Container components = null;
		#endregion
		#region ctor/dtor
		public MantisTabControl(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add (this);
			InitializeComponent();

			this.DrawMode=TabDrawMode.OwnerDrawFixed;

			//re-assign bitmaps
			brTabForeColorBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Empty);
			brTabBackColorBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Empty);
			bpControlArea = this.CreateBackgroundGraphic();
				
			this.Name = "MantisTabControl";
			SetStyle (ControlStyles.ResizeRedraw, true);
		}
		
		public MantisTabControl()
		{
			///
			/// Required for Windows Form Designer support
			///
			InitializeComponent();

			this.DrawMode=TabDrawMode.OwnerDrawFixed;

			brTabForeColorBrush= new System.Drawing.SolidBrush(System.Drawing.Color.Empty);
			brTabBackColorBrush= new System.Drawing.SolidBrush(System.Drawing.Color.Empty);
			bpControlArea = this.CreateBackgroundGraphic();

			this.Name = "MantisTabControl";
			SetStyle (ControlStyles.ResizeRedraw, true);
		}
		
		#region Component Designer generated code
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}

			///Dispose our custom resources
			brTabForeColorBrush.Dispose();
			brTabBackColorBrush.Dispose();
			bpControlArea.Dispose();

			base.Dispose( disposing );
		}

		private System.Drawing.Bitmap CreateBackgroundGraphic()
		{
            Rectangle rect = new Rectangle(0, 0, 1, 600);
			Bitmap image = new Bitmap(rect.Width,rect.Height);
            Graphics g = Graphics.FromImage(image);

            LinearGradientBrush LGB = new LinearGradientBrush(rect, System.Drawing.Color.White, System.Drawing.Color.DarkSeaGreen, LinearGradientMode.Vertical);
            g.FillRectangle(LGB, rect.Left, rect.Top, rect.Width, rect.Height);

            //clean up -> avoid memory leaks
            LGB.Dispose();
			g.Dispose();
			return image;
		}
		#endregion
		#region Drawing-functions	
		protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
		{
			Graphics g = e.Graphics;
			System.Drawing.StringFormat sf=new StringFormat();
			sf.Alignment=StringAlignment.Center;
			sf.FormatFlags=StringFormatFlags.NoWrap;
			MantisTabPage ctp=this.TabPages[e.Index] as MantisTabPage;			
			
			this.brTabForeColorBrush.Color=(ctp!=null)?ctp.TabForeColor:this.TabPages[e.Index].ForeColor;
			this.brTabBackColorBrush.Color=(ctp!=null)?ctp.TabBackColor:this.TabPages[e.Index].BackColor;

			//calculate the rect being inflated.
			Rectangle rectback=this.GetTabRect(e.Index);
			Rectangle rect=this.GetTabRect(e.Index);			

			if(this.SelectedIndex==e.Index)
				//Make the selected tabpage more distinct to the others-panels
			{	//make the tab boni a little wider
				if(e.Index==0)
				{	rectback.X+=2;			//start from left 
					rectback.Width-=2;		//to little to hide in the background-area
					rect.X+=2;
				}
				rect.Y+=2;
				rectback.Height+=2;
			}
			else //make boni a little smaller ;-)
			{
				if(e.Index==0)
					rect.X+=2;
				rect.Y+=3;
			}
				
			RectangleF tabTextRectF=(RectangleF)rect;


			g.FillRectangle(this.brTabBackColorBrush,rectback);
			g.DrawString(this.TabPages[e.Index].Text, e.Font, this.brTabForeColorBrush, tabTextRectF,sf);

			//Cleaning up-> avoid memory leaks
			sf.Dispose();
			if (ctp!=null) ctp=null;
			if (g!=null) g=null;

			//call the base-class		
			base.OnDrawItem(e);
		}

		
		protected override void WndProc(ref Message m)
		{
			base.WndProc (ref m);

			if(m.Msg==WM_ERASEBKGND)
			{
                Graphics g = Graphics.FromHdc(m.WParam);
				this.UpdateBounds();                    //after playing with tabstrip-properties lots of empty background
				Rectangle rectTab;				//corners of tabpagebackcolor => calculate the position
													//of the corners and redraw that stuff
				
				//Define the outer border of the visible control
				Rectangle outerRect =this.ClientRectangle;
				//And the innner border
				int tabCount=this.TabCount;
				Rectangle innerRect=Rectangle.Empty;

                while(tabCount > 0)                 //alter inner rect to the tabstrip-control of this tabcontrol
				{	
					tabCount--;
					rectTab=this.GetTabRect(tabCount);
					innerRect=Rectangle.Union(innerRect,rectTab);
				}
                int topHeightTabRect = 0;
                topHeightTabRect = innerRect.Height; //save the original Height of the innerRect, we need this for drawing the corners
				innerRect.Inflate(1,3);             //inflate the rect to avoid paint-mistakes

                Color WhiteSmoke = System.Drawing.Color.WhiteSmoke;

				//***define the background to draw-> we have 4 areas:
				//1st the first draw the backcolor upper of the inner-rect
                Rectangle upperRect = Rectangle.FromLTRB(outerRect.X, outerRect.Y, outerRect.X + outerRect.Width, innerRect.Top + 3);
                SolidBrush brush = new SolidBrush(WhiteSmoke);
                g.FillRectangle(brush, upperRect);

				//2nd the lower of the inner-rect
                Rectangle lowerRect = Rectangle.FromLTRB(outerRect.Left, outerRect.Top, outerRect.Right, outerRect.Top + 3);
                g.FillRectangle(brush, lowerRect);
				//3rd upper-left of the inner-rect
				Rectangle upperLeftRect =Rectangle.FromLTRB(outerRect.Left, outerRect.Top, 2, outerRect.Top +(topHeightTabRect + 2));
				g.FillRectangle(brush, upperLeftRect);
				//4th upper-right of the inner-rect
				Rectangle upperRightRect=Rectangle.FromLTRB(outerRect.Left + innerRect.Width - 2, outerRect.Top, outerRect.X + outerRect.Width, outerRect.Top + (topHeightTabRect+2));

                //draw a vertical Rect-Texturbrush per default
                try
                {
                    RectangleF srcVertTex = new System.Drawing.RectangleF(0, (upperRightRect.Top + this.Top), 1, upperRightRect.Height);
                    System.Drawing.Bitmap croppedBitmap = this.bpControlArea.Clone(srcVertTex, this.bpControlArea.PixelFormat);
                    TextureBrush textureBrush = new TextureBrush(croppedBitmap, WrapMode.Tile);
                    g.FillRectangle(textureBrush, upperRightRect);
                    textureBrush.Dispose();
                    croppedBitmap.Dispose();
                }
                catch
                {
                    g.FillRectangle(brush, upperRightRect);
                }
				//clean up
				brush.Dispose();
                g.Dispose();// ***End of "4 areas"-comment


			}
		}
		#endregion
		#region TabPages-collection designer-support issues
		private class MantisTabPageCollectionEditor : CollectionEditor
		{
			#region ctor
			public MantisTabPageCollectionEditor(Type type) : base(type){}
			#endregion
			#region MantisTabPagecollection-designer support functions
			protected override object CreateInstance(Type itemType) 
			{
				return new MantisTabPage();
			}
			
			protected override System.Type[] CreateNewItemTypes()
			{
				Type[] types = new Type[2];
				types[0]=typeof(MantisTabPage);
				types[1]=typeof(TabPage);
				return types; 
			}
			#endregion
		}

		/// <summary>
		/// creates a new TabPage-Collection
		/// </summary>
		[Editor(typeof(MantisTabPageCollectionEditor), typeof(UITypeEditor))]
		public new TabControl.TabPageCollection TabPages
		{	
			get{return base.TabPages;}
		}
		#endregion
		#region MantisTabPage
		public  class MantisTabPage : TabPage
		{
			#region private fields
			Color mvar_TabForeColor;
			Color mvar_TabBackColor;

			#endregion
			#region ctor
			public MantisTabPage()
			{
				SetStyle((ControlStyles.ResizeRedraw | ControlStyles.DoubleBuffer |
					ControlStyles.AllPaintingInWmPaint ),true);
			}
			#endregion
			#region public properties

			/// <summary>
			/// the foreground-color of the tab-caption
			/// </summary>
			public System.Drawing.Color TabForeColor
			{
				get{return mvar_TabForeColor;}
				set{mvar_TabForeColor=value;}
			}

			/// <summary>
			/// the background-color of the tab
			/// </summary>
			public System.Drawing.Color TabBackColor
			{
				get{return mvar_TabBackColor;}
				set{mvar_TabBackColor=value;}
			}
			#endregion
		}
		#endregion
		#region MantisTabPagecollection
		public class MantisTabPagecollection : TabControl.TabPageCollection
		{
			MantisTabControl tabControl;

			public MantisTabPagecollection(TabControl owner) : base(owner)
			{
				tabControl = (MantisTabControl)owner; //remember the containing tabcontrol
			}

			/// <summary>
			/// overrides the indexer
			/// </summary>
			public override TabPage this[int index]
			{	get{
				   return base[index];}
			 set{
				   base[index]=value;}
			}
		}
		#endregion
		#endregion
}
}
