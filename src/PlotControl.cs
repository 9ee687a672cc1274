/*
 * A WinForms control that plots numeric points against two labelled, scaled axes. AddPoint
 * converts each data value to client pixels through TranslateX/TranslateY, using the XValue/YValue
 * setters at CurrentIndex, then advances the index and count. OnPaint draws both axes, with tick
 * labels counted up from XOrigin/YOrigin. It then draws the stored pixel points either as
 * polylines or as short dots, split into series by the start indexes AddPen records, each series
 * with its own pen. Setting an origin, tick value, LineColor or the size triggers a repaint, while
 * AddPoint does not.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MyNamespace {

	/// <summary>Summary description for PlotControl.</summary>
	public class PlotControl : UserControl {
		#region Constants
		const int kXAxisIndent = 65;
		const int kYAxisIndent = 41;
		/// <summary>
		/// Pixels between adjacent ticks, and the scale used by the translate methods: one tick
		/// spans XTickValue or YTickValue data units.
		/// </summary>
		public const int kScreenScale = 28;
		public const int kPixelsForX = 925;
		#endregion

		#region Class Variables
		private System.ComponentModel.Container components = null;
		GraphicsPath gpY = new GraphicsPath();
		private Font GraphFont = new Font("Arial", 8);

		// member variables
		int m_nCurrentIndex = 0;
		/// <summary>
		/// Holds PointI entries in pixel coordinates, not data values; the constructor seeds one
		/// entry.
		/// </summary>
		ArrayList m_points = new ArrayList();
		/// <summary>
		/// Scratch list refilled for each series in OnPaint.
		/// </summary>
		ArrayList m_points2 = new ArrayList();
		float m_ptXOrigin = 0.0f;
		float m_ptYOrigin = 0.0f;
		int m_nNumberOfPoints = 0;
		float m_fXTickValue = 1.0f;
		float m_fYTickValue = 1.0f;
		string m_LabelX = "";
		string m_LabelY = "";
		public bool m_bConnectPoints = false;

		// pens and such... coordinates
		Pen ThePen = new Pen(Color.Blue);

		// pens and start indexes of the graphs
		Pen[] m_Pens = new Pen[5]{new Pen(Color.Red, 2), null, null, null, null};
		/// <summary>
		/// Point index at which series n begins; entry 0 stays 0.
		/// </summary>
		int[] m_NextGraphStart = new int[5];
		/// <summary>
		/// Series count that OnPaint draws; AddPen does not raise it, so the caller sets it.
		/// </summary>
		public int NumberOfPens = 1;
		#endregion

		#region PointI class
		/// <summary>
		/// A mutable class, so the XValue/YValue setters can change a stored point in place; a
		/// boxed Point struct cast out of an ArrayList would be a copy.
		/// </summary>
		public class PointI {
			public int X = 0;
			public int Y = 0;
			public PointI() {}
			public PointI(Point p){X = p.X; Y = p.Y;}
			public PointI(int x, int y){X = x; Y = y;}
			public Point ToPoint(){return new Point(X, Y);}
		}
		#endregion

		#region Infrastructure

		/// <summary>
		/// The seed entry lets XValue, YValue and AbsolutePoint work at index 0 before any point is
		/// added.
		/// </summary>
		public PlotControl() {
			m_points.Add(new PointI());
			InitializeComponent();
		}

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null){components.Dispose();}
				ThePen.Dispose();
				GraphFont.Dispose();
				gpY.Dispose();
				foreach(Pen p in m_Pens) {if(p != null) p.Dispose();}
			}
			base.Dispose( disposing );
		}

		// takes an ArrayList of PointI objects, returns an array of Points
		// for OnPaint
		public Point[] GetGraphPoints(ArrayList points) {
			Point[] ptArray = new Point[points.Count];
			int i = 0;
			foreach(PointI p in points) {
				ptArray[i] = p.ToPoint();
				i++;
			}
			return ptArray;
		}

		protected override void OnPaint(PaintEventArgs pe) {

			Graphics g = pe.Graphics;

			DrawXAxis(g);
			DrawYAxis(g);

			if(m_nNumberOfPoints > 0) {

				// DrawLines needs at least two points; a series with fewer throws, and the empty
				// catch skips that series.
				if(m_bConnectPoints && m_nNumberOfPoints>1) {
					int i, j;
					for(j=0;j<NumberOfPens;j++) {
						m_points2.Clear();
						// Exclusive end of series j. Example: starts {0,10}, 25 points, two pens
						// gives indexes 0–9 and 10–24.
						int s = j<NumberOfPens-1 ? m_NextGraphStart[j+1] : m_nNumberOfPoints;

						i = 0;	// start index
						for(int k = m_NextGraphStart[j]; k<s; k++) {
							m_points2.Add(m_points[k]);
							i++;
						}
						try {
							g.DrawLines(m_Pens[j], GetGraphPoints(m_points2));
						} catch{}
					}
				}

				else {	// draw each data point

					for(int j=0; j<NumberOfPens; j++) {

                        int s = j<NumberOfPens-1 ? m_NextGraphStart[j+1] : m_nNumberOfPoints;

                        for(int k = m_NextGraphStart[j]; k<s; k++) {
                            // Each dot is a one-pixel line drawn two wide, overriding any width
                            // AddPen set.
                            m_Pens[j].Width = 2;
                            g.DrawLine(m_Pens[j], ((PointI)m_points[k]).X, ((PointI)m_points[k]).Y,
                                ((PointI)m_points[k]).X+1, ((PointI)m_points[k]).Y);
                        }
                    }
				}
			}

		}
		#endregion

		#region Utilities
		/// <summary>
		/// Example: XTickValue 0.5, XOrigin 0, x = 2 gives 2*28/0.5 = 112, plus 65, so 177 px from
		/// the left edge.
		/// </summary>
		private int TranslateX(float x){
			int tx = 0;
			tx = ClientRectangle.Left+kXAxisIndent +
				(int)(x*kScreenScale/this.XTickValue) -
				(int)(this.XOrigin*kScreenScale/this.XTickValue);
			return tx;
		}

		/// <summary>
		/// Screen Y grows downward, so the offset is subtracted from Bottom. Example: Bottom 200,
		/// YTickValue 1, YOrigin 0, y = 3 gives 200-(84+41) = 75.
		/// </summary>
		private int TranslateY(float y) {
			int ty = 0;
			ty = ClientRectangle.Bottom -
				((int)(y*kScreenScale/this.YTickValue) + kYAxisIndent -
				(int)(this.YOrigin*kScreenScale/this.YTickValue));
			return ty;
		}

		/// <summary>
		/// Inverse of TranslateX; the int truncation there means a round trip can lose up to
		/// XTickValue/28 units.
		/// </summary>
		private float UntranslateX(int x) {
			float ux = 0;
			ux = (x-ClientRectangle.Left-kXAxisIndent)*XTickValue/kScreenScale+XOrigin;
			return ux;
		}
		private float UntranslateY(int y) {
			float uy = 0;
			uy = (ClientRectangle.Bottom - (y+kYAxisIndent))*YTickValue/kScreenScale+YOrigin;
			return uy;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Reads or writes the point at CurrentIndex with no bounds check, so an index past the
		/// list throws.
		/// </summary>
		public float XValue {
			get{
				return UntranslateX(((PointI)m_points[m_nCurrentIndex]).X);
			}
			set {
				((PointI)m_points[m_nCurrentIndex]).X = TranslateX(value);
			}
		}
		public float YValue {
			get{
				return UntranslateY(((PointI)m_points[m_nCurrentIndex]).Y);
			}
			set {
				((PointI)m_points[m_nCurrentIndex]).Y = TranslateY(value);
			}
		}
		/// <summary>
		/// Raw pixel access; the setter replaces the stored object rather than mutating it.
		/// </summary>
		public Point AbsolutePoint {
			get{
				return ((PointI)m_points[m_nCurrentIndex]).ToPoint();
			}
			set{
				m_points[m_nCurrentIndex] = new PointI(value);
			}
		}

		public int CurrentIndex {
			get{
				return m_nCurrentIndex;
			}
			set{
				m_nCurrentIndex = value;
			}
		}

		public float XOrigin {
			get{
				return m_ptXOrigin;
			}
			set{
				m_ptXOrigin = value;
				Invalidate();
			}
		}
		public float YOrigin {
			get{
				return m_ptYOrigin;
			}
			set{
				m_ptYOrigin = value;
				Invalidate();
			}
		}
		/// <summary>
		/// Kept apart from the list length; OnPaint indexes up to this value, so it must not exceed
		/// the entries in m_points.
		/// </summary>
		public int NumberOfPoints {
			get{return m_nNumberOfPoints;}
			set{m_nNumberOfPoints = value;}
		}
		/// <summary>
		/// Used as a divisor in TranslateX, so it must be nonzero.
		/// </summary>
		public float XTickValue {
			get{
				return m_fXTickValue;
			}
			set{
				m_fXTickValue = value;	// multiplier
				Invalidate();
			}
		}
		public float YTickValue {
			get{
				return m_fYTickValue;
			}
			set{
				m_fYTickValue = value;	// multiplier
				Invalidate();
			}
		}
		public string LabelX {
			get{return m_LabelX;}
			set{m_LabelX = value;}
		}
		public string LabelY {
			get{return m_LabelY;}
			set{m_LabelY = value;}
		}
		public bool ConnectPointsFlag {
			get{return m_bConnectPoints;}
			set{m_bConnectPoints = value;}
		}

		#endregion

		#region Public functions
		/// <summary>
		/// The new entry is appended at the end, but the write goes to CurrentIndex. Before any
		/// Reset, the seed makes the list one longer than the count: the first call writes index 0
		/// of two entries.
		/// </summary>
		public void AddPoint(float x, float y) {
			m_points.Add(new PointI());
			XValue = x;
			YValue = y;
			CurrentIndex++;
			NumberOfPoints++;
		}
		/// <summary>
		/// Also drops the seed entry; pens and series starts are kept.
		/// </summary>
		public void Reset() {
			CurrentIndex = 0;
			NumberOfPoints = 0;
			m_points.Clear();
		}
		#endregion

		#region Axis Drawing
		void DrawXAxis(Graphics g) {
			SolidBrush graphBrush = new SolidBrush(Color.Black);
			Font f = new Font("Arial", 8);
			StringFormat labelFormat = new StringFormat();

			g.DrawString(m_LabelX, GraphFont, Brushes.Blue, new PointF(115, ClientRectangle.Bottom-16), labelFormat);

			float xv = XOrigin;

			int gridX = 0;
			float x = kXAxisIndent;
			// A tick every 28 px from the axis indent. Every fifth tick is longer and labelled:
			// tick 0 at 65 shows XOrigin, and tick 5 at 205 shows XOrigin+5*XTickValue.
			while(x < ClientRectangle.Width) {
				int size = 3;	// normal tick
				if(gridX%5==0) {		// big tick
					string s = xv.ToString("0.#");
					g.DrawString(s, f, graphBrush, x, ClientRectangle.Bottom-(kYAxisIndent-f.Height/3)+3);
					size = 6;
				}
				g.DrawLine(ThePen, ClientRectangle.Left+x, ClientRectangle.Bottom-kYAxisIndent-size+1,
					ClientRectangle.Left+x, ClientRectangle.Bottom-kYAxisIndent+size+1);
				xv+=XTickValue;
				gridX++;

				x+=kScreenScale;
			}

			g.DrawLine(ThePen,
				ClientRectangle.Left+kXAxisIndent, ClientRectangle.Bottom-kYAxisIndent+1,
				ClientRectangle.Right, ClientRectangle.Bottom-kYAxisIndent+1);
			graphBrush.Dispose();
			f.Dispose();
			labelFormat.Dispose();
		}

		void DrawYAxis(Graphics g) {

			// draw the axis
			g.DrawLine(ThePen,
				ClientRectangle.Left+kXAxisIndent, ClientRectangle.Top,
				ClientRectangle.Left+kXAxisIndent, ClientRectangle.Bottom-kYAxisIndent);

			// GraphFont
			StringFormat verticalFormat = new StringFormat(StringFormatFlags.DirectionVertical);
			SolidBrush graphBrush = new SolidBrush(Color.SlateGray);
			Font f = new Font("Arial", 8);

			g.DrawString(m_LabelY, GraphFont, Brushes.Blue, new PointF(ClientRectangle.Left-2+32, ClientRectangle.Top+30), verticalFormat);

			float yv = YOrigin;	// starting value

			int gridY = 0;
			// Walks up from the X axis to just above the top edge, using the same 28 px step.
			for(float y=ClientRectangle.Height-kYAxisIndent; y>=-2; y-=kScreenScale) {

				int size = 3;	// normal tick
				if(gridY%5==0) {		// big tick
					// Right-aligns the label in six characters so the labels line up against the
					// axis.
					string s = String.Format("{0,6:0.#}", yv);
					g.DrawString(s, f, graphBrush, ClientRectangle.Left+ kXAxisIndent-f.Height-24, y);
					size = 6;
				}
				g.DrawLine(ThePen, ClientRectangle.Left+kXAxisIndent-size, y,
					ClientRectangle.Left+kXAxisIndent+size, y);

				yv+=YTickValue;
				gridY++;
			}
			graphBrush.Dispose();
			f.Dispose();
			verticalFormat.Dispose();
		}
		#endregion

		#region More Public functions
		public Color LineColor {
			get{
				return ThePen.Color;
			}
			set{
				// ThePen draws only the axes and ticks, not the data series.
				ThePen.Dispose();
				ThePen = new Pen(value);
				Invalidate();
			}
		}

		// SetPen changes one pen and AddPen adds to an array of pens

		public void SetPen(int num, Color aColor) {

			// One-based, and limited to the series count already set.
			if(num<1 || num>NumberOfPens) return;

			this.m_Pens[num-1] = new Pen(aColor, 2);
		}
		/// <summary>
		/// Zero-based and capped at the five-slot arrays. Recording the current count makes every
		/// point added afterwards belong to series n, so it is called before that series' points.
		/// </summary>
		public void AddPen(int n, Color aColor, float width) {

			if(n >= 5) return;

			m_NextGraphStart[n] = m_nNumberOfPoints;
			m_Pens[n] = new Pen(aColor, width);
		}
		#endregion

		private void InitializeComponent() {
			this.Name = "PlotControl";
			this.Size = new System.Drawing.Size(128, 120);
			this.SizeChanged += new System.EventHandler(this.PlotControl_SizeChanged);
		}

		/// <summary>
		/// Axis length and tick count depend on the client size.
		/// </summary>
		private void PlotControl_SizeChanged(object sender, System.EventArgs e) {
			Invalidate();
		}
	}

}	// namespace
