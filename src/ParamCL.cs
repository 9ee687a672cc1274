/*
 * Finds, for each flight, the factor that makes a computed line angle match the measured one. Each
 * line state (x, y, tX, tY) is integrated along arc length s by fourth-order Runge–Kutta, and a
 * secant search varies the factor until the end angle matches. CompFactor drives it: GetParam,
 * then per flight GetCase and Root, which calls Function, ResetToFlyer, AIRK, RKutta/RHSF2 and
 * OutputIt. All of these share the static fields, and the FlyAKite constructor must run first.
 */
using System;
using System.Windows.Forms;
namespace MyNamespace {
/// <summary>
/// start and stop select flights and are clamped to lines in CompFactor; h is the integration step,
/// and lOW must be positive for any case to run.
/// </summary>
public class ParamCL {
  public int maxFlights;
  public int start, stop, lineN, lines;
  public double h, lOW, fac1, fac2;
 public ParamCL() {
 }
} // end class ParamCL
/// <summary>
/// One flight: inputs length, tension, zeta and sA, with both angles in degrees; outputs factor,
/// xKite and yKite.
/// </summary>
public class DataCL {
 public double length, tension, zeta, sA;
 public double factor, xKite, yKite;
 public DataCL() {
 }
} // end class DataCL
public class VectorCL {
 public double x, y, tX, tY;
 public double xD, yD, tXD, tYD;
 public VectorCL() {
 }
} // end class VectorCL
/// <summary>
/// Index 0 is unused; 1 to 4 hold x, y, tX, tY and their derivatives.
/// </summary>
public class Vector2CL {
  public double[] xA, xDA;
 public Vector2CL() {
  xA =new double[5];
  xDA =new double[5];
 }
} // end class Vector2CL
public class FlyAKite {
 public static ParamCL Param;
 public static double fac1P, fac2P, hP, lOWP;
 public static DataCL[] Data ;
 public static double lengthD, tensionD, sAD, zetaD;
 public static double dPR, eY, pi, pi2, piO2, piO4;
  public static int n, nT;
  public static bool converge;
  public static double eMu, factorC, s;
  public static double sAC, tensionC, tXIn, tYIn, wOL, zetaC;
 public static VectorCL Vector ;
 public static Vector2CL Vector2 ;
 /// <summary>
 /// piO4 = atan(1) = π/4, so dPR = 45/(π/4) = 180/π degrees per radian. Data is 1-based, and
 /// maxFlights must be at least 1 because NominalData writes Data[1].
 /// </summary>
 public FlyAKite(int maxFlights) {
  n=4;
  nT=100;
  eY=0.0005;
  piO4=Math.Atan(1.0);
  pi=4.0*piO4;
  pi2=2.0*pi;
  piO2=2.0*piO4;
  dPR=45.0/piO4;
  Param=new ParamCL();
  Param.maxFlights=maxFlights;
   Data =new DataCL[maxFlights+1];
   int i;
   for (i=1; i<=maxFlights; i++)
    Data[i]=new DataCL();
  Vector =new VectorCL();
  Vector2 =new Vector2CL();
  NominalData ();
 }
 public static void NominalData () {
    Param.start=1;
    Param.stop=Param.maxFlights;
    Param.lineN=1;
    Param.lines=1;
  Param.h=600.00;
  Param.lOW=8700.00;
  Param.fac1=20.00;
  Param.fac2=35.00;
  Data[1].length=9315.00;
  Data[1].tension=5.00;
  Data[1].zeta=14.00;
  Data[1].sA=3.00;
  Data[1].factor=0.00;
  Data[1].xKite=0.00;
  Data[1].yKite=0.00;
 }
 /// <summary>
 /// Atan2 gives the angles in degrees within -180 to 180, in the column order of the header printed
 /// in CompFactor.
 /// </summary>
 public static void OutputIt() {
  double r =Math.Sqrt(Vector.x*Vector.x + Vector.y*Vector.y);
  zetaC=dPR*Math.Atan2(Vector.y, Vector.x);
  sAC =dPR*Math.Atan2(Vector.tY, Vector.tX);
  string st="";
  st +=String.Format("{0,8:0.0}", s);
  st +=String.Format(" {0,7:0.0}",Vector.x);
  st +=String.Format(" {0,7:0.0}",Vector.y);
  st +=String.Format(" {0,7:0.00}", Vector.tX);
  st +=String.Format(" {0,7:0.00}",Vector.tY);
  st +=String.Format(" {0,7:0.00}",tensionC);
  st +=String.Format(" {0,7:0.000}",sAC);
  st +=String.Format(" {0,7:0.000}",zetaC);
  st +=String.Format(" {0,7:0.0}",r);
  st +=String.Format(" {0,7:0.00}",factorC);
  Common.WriteLn( st);
 }
// Kite fly calibration subroutine
public static void RHSF() {
 // The derivative of position is the unit tension direction. If the tension is zero, this divides
 // by zero, so CompFactor skips cases whose tensionC is not positive.
 tensionC=Math.Sqrt(Vector.tX*Vector.tX +Vector.tY*Vector.tY);
 Vector.xD=Vector.tX/tensionC;
 Vector.yD=Vector.tY/tensionC;
 Vector.tXD=-eMu*Math.Abs(Vector.yD*Vector.yD*Vector.yD);
 Vector.tYD=wOL+eMu*Math.Abs(Vector.yD)*Vector.yD*Vector.xD;
}// RHSF
 public static void RHSF2() {
 tensionC=Math.Sqrt(Vector2.xA[3]*Vector2.xA[3] +Vector2.xA[4]*Vector2.xA[4]);
 Vector2.xDA[1]=Vector2.xA[3]/tensionC;
 Vector2.xDA[2]=Vector2.xA[4]/tensionC;
 Vector2.xDA[3]=-eMu*Math.Abs(Vector2.xDA[2]*Vector2.xDA[2]*Vector2.xDA[2]);
 Vector2.xDA[4]=wOL+eMu*Math.Abs(Vector2.xDA[2])*Vector2.xDA[2]*Vector2.xDA[1];
}// RHSF2
 /// <summary>
 /// Classic RK4: k1 comes from the derivatives already held in Vector, so RHSF must have run for
 /// the current state. The y arrays store h times each slope. The derivatives copied back are the
 /// last slope, taken at y0+k3, so callers rerun RHSF.
 /// </summary>
 public static void RKutta (ref double s, double h) {
  Vector2.xA[1]=Vector.x;
  Vector2.xA[2]=Vector.y;
  Vector2.xA[3]=Vector.tX;
  Vector2.xA[4]=Vector.tY;
  Vector2.xDA[1]=Vector.xD;
  Vector2.xDA[2]=Vector.yD;
  Vector2.xDA[3]=Vector.tXD;
  Vector2.xDA[4]=Vector.tYD;
  double[] y1=new double[n+1];
  double[] y2=new double[n+1];
  double[] y3=new double[n+1];
  double[] y0=new double[n+1];
  double s0=s;
  int i;
  for (i=1; i<=n; i++) {      //  yk computed from y0
   y0[i] =Vector2.xA[i];
   y1[i] =h*Vector2.xDA[i];
   Vector2.xA[i] =y0[i] +y1[i]/2.0;
  }
  s=s0+h/2.0;
  RHSF2 (); //  k2=RHSF[s0+h/2, yk={y0+k1/2}]
 for (i=1; i<=n; i++) {
  y2[i] =h*Vector2.xDA[i];
  Vector2.xA[i] =y0[i] +y2[i]/2.0;
 }
  RHSF2 (); //  k3=RHSF[s0+h/2, yk={y0+k2/2}]
 for (i=1; i<=n; i++) {
  y3[i] =h*Vector2.xDA[i];
  Vector2.xA[i] =y0[i] +y3[i];
 }
 s=s0+h;
 RHSF2 (); //  k4=RHSF[s0+h, yk={y0+k3}]
 for (i=1; i<=n; i++)
   Vector2.xA[i] =y0[i] +(y1[i] +2.0*y2[i] +2.0*y3[i]
   +h*Vector2.xDA[i])/6.0;
  // Solution at s0 + h
   Vector.x =Vector2.xA[1];
   Vector.y =Vector2.xA[2];
   Vector.tX =Vector2.xA[3];
   Vector.tY =Vector2.xA[4];
   Vector.xD =Vector2.xDA[1];
   Vector.yD =Vector2.xDA[2];
   Vector.tXD =Vector2.xDA[3];
   Vector.tYD =Vector2.xDA[4];
   return;
 } // end RKutta
 /// <summary>
 /// Steps of size |h| move toward length, and a final partial step lands on it exactly. Example:
 /// s=0, length=9315, h=600 gives 15 full steps to 9000, then h=315.
 /// </summary>
 public static void AIRK(ref double s, double length, double h) {
  if (length==s) return;
  h=Math.Abs(h);
  if (length<s) h=-h;
  while (Math.Abs(length-s)>Math.Abs(h)) {
   RKutta (ref s, h);
   RHSF ();
  }
  h =length-s;
  if (h!=0) RKutta (ref s, h);
  s =length;
 }
/// <summary>
/// eMu scales with the trial factor, and the state restarts at the origin with the initial tension
/// components from GetCase.
/// </summary>
public static void ResetToFlyer () {
   eMu =wOL*factorC; s=0.0;
   Vector.x=0.0; Vector.y=0.0; Vector.tX=tXIn; Vector.tY=tYIn;
   RHSF ();
}
/// <summary>
/// Returns the angle error in degrees and prints one row per trial.
/// </summary>
public static double Function (double x) {
  factorC=x;
   ResetToFlyer ();
   AIRK(ref s, lengthD, hP); RHSF ();
   OutputIt ();
  return zetaC-zetaD;
} // Function
/// <summary>
/// Secant search: after the first call, x1 holds f(x), and x2 always keeps the point with the
/// smaller |f|. The next x is x2 - f2(x2-x3)/(f2-f3), with the ratio capped above at 1. It returns
/// 0 and leaves converge false on failure or abort.
/// </summary>
public static double Root(double x1, double x2,
           double eY, int nT) {
 // Root searching routine utilizes the secant method
   converge=false;
   double f1, f2, f;
  double x, x3;
  f2=Function(x2);
        x=x1;
        x1=Function(x);
	for (int i=1; i<=nT; i++) {
		if(Math.Abs(x1)>Math.Abs(f2)) {
			x3=x; f=x1;
      } else {
			x3=x2;
			f=f2;
			x2=x;
			f2=x1;
		}
		if(f!=f2) f1=f2/(f-f2);
            else {
		     f1=1.0;
        }
		if(f1>1.0) f1=1.0;
		x=x2+f1*(x2-x3);
		x1=Function(x);
      if(Math.Abs(x1)<=eY) {
          Common.WriteLn("Converged");
          if (Global.objRunForm.buttonPlot.CanFocus)
              Global.objRunForm.buttonPlot.Focus ();
        converge=true;
        return x;
      }
      Common.MuInterrupt ();
      if (Common.abortCalc) {
          Common.WriteLn("Manually aborted before convergence");
        return 0.0;
      }
  } // end i
  Common.WriteLn("Did not converge in "+nT+ " iterations");
        return 0.0;
 }
 /// <summary>
 /// wOL is set only when lOW is positive; otherwise CompFactor stops before any case.
 /// </summary>
 public static void GetParam() {
 fac1P =Param.fac1;
 fac2P =Param.fac2;
 lOWP =Param.lOW;
 hP =Param.h;
 if (lOWP <= 0.0) return;
 wOL =1.0/lOWP;
}
/// <summary>
/// sA is converted to radians. Example: tension 5 with sA 3° gives tY≈0.262 and tX≈4.993. RHSF sets
/// tensionC, which CompFactor checks.
/// </summary>
public static void GetCase(int i) {
 lengthD =Data[i].length;
 tensionD =Data[i].tension;
 zetaD =Data[i].zeta;
 sAD =Data[i].sA;
 factorC =Data[i].factor;
 tYIn =tensionD*Math.Sin(sAD/dPR);
 tXIn =tensionD*Math.Cos(sAD/dPR);
 s =0.0;
 Vector.x =0.0;
 Vector.y =0.0;
 Vector.tX =tXIn;
 Vector.tY =tYIn;
 if (lOWP <= 0.0) return;
 RHSF ();
}
public static void CompFactor() {
    if (Common.running) return;
    Common.running = true;
    Common.abortCalc = false;
    int m1 = Param.start;
    int m2 = Param.stop;
    if (m1 > Param.lines) m1 = Param.lines;
    if (m2 > Param.lines) m2 = Param.lines;
    if (m2 < m1) m2 = m1;
    int i;
    Common.WriteDLn("Calculating wind factors for flights "
         + m1+" through "+m2);
    GetParam();
    for (i = m1; i <= m2; i++) {
        if (lOWP <= 0 || Common.abortCalc)
            break;
        GetCase(i);
        if (lOWP <= 0.0 || tensionC <= 0.0) continue;
        Common.WriteDLn("   Len       T       Zeta      SA     Fac1    Fac2    L/W      H      Flight");
        string st = "";
            st+=String.Format("{0,8:0.0}",lengthD);
            st+=String.Format(" {0,7:0.00}",tensionD);
            st+=String.Format(" {0,9:0.000}",zetaD);
            st+=String.Format(" {0,8:0.000}",sAD);
            st+=String.Format(" {0,7:0.00}",fac1P);
            st+=String.Format(" {0,7:0.00}",fac2P);
            st+=String.Format(" {0,7:0.0}",lOWP);
            st+=String.Format(" {0,7:0.0}",hP);
            st+=String.Format(" {0,6:0}",i);
            Common.WriteLn( st);
        Common.WriteDLn("   Len      X       Y       TX      TY       T      SA     Zeta     R     Factor");
        factorC = Root(fac1P, fac2P, eY, nT);
        if (converge) {
            Data[i].xKite=Vector.x;
            Data[i].yKite=Vector.y;
            Data[i].factor = factorC;
        }
        else {
            Data[i].xKite = 0.0;
            Data[i].yKite = 0.0;
            Data[i].factor = 0.0;
        }
    } // end i
	Common.running=false;
    Common.abortCalc=false;
} // end CompFactor
} // end FlyAKite
} // end NameSpace
