/*
 * Holds the program's shared static state: assembly metadata, the run window's text boxes and
 * flags, and small parsing and text helpers. The constructor resets the flags and reads the
 * metadata through GetAssemblyAttributes, so it must run before pName or version are used. Prn and
 * PLn append to runTextOut, which has to be assigned before either is called.
 */
#pragma warning disable 0168, 162, 219, 414
using System;
using System.Windows.Forms;
using System.Reflection;
namespace MyNamespace {
public class Global {
  public static string system;
  public static string title, description, configuration;
  public static string company, product, copyright, trademark;
  public static string name1, name2, version, author, address;
  public static bool parmsDone;
  public static bool runFormUp;
  public static int helpUp;
  public static RichTextBox runTextIn;
  public static RichTextBox runTextOut;
  public static RunForm objRunForm;
  public static string command;
  public static string myURL, pName, programURL;
/// <summary>
/// Creating an instance only resets the shared static fields; there are no instance members.
/// </summary>
public Global () {
  command = ""; helpUp = 0;
 myURL = "kiteflyer@mail.example  http://www.kitepages.example/kiteflyer/";
  programURL="http://www.kitepages.example/kiteflyer/download.html";
  runFormUp=false;
  GetAssemblyAttributes ();
}
  /// <summary>
  /// Parses with the current culture; any exception, including one for null input, gives false.
  /// </summary>
  public static bool IsInt32 (string sInt32) {
    try {Int32.Parse(sInt32); return true;
    } catch { return false; }
  }
 public static bool IsDouble (string sDouble) {
    try {Double.Parse(sDouble); return true;
    } catch { return false; }
  }
  /// <summary>
  /// Commas and double quotes become spaces, the ends are trimmed, then runs of spaces collapse;
  /// i-- rechecks the same index so a run of three shrinks to one. Example: "a,,b" becomes "a  b",
  /// then "a b". Any exception returns "".
  /// </summary>
  public static string DeleteExtraDelimiters (string st) {
  try {
    string s=st;
  s=s.Replace(',',' ');
  s=s.Replace('\"',' ');
  s=s.Trim(new char[]{' '});
  int i;
  for (i=1; i<s.Length-2; i++) {
   if (s[i]==' ' && s[i+1]==' ')
     { s=s.Substring(0,i) + s.Substring(i+1); i--;
  } }
  return (s);
 } catch {
  return ("");
 }
 }
public static void GetAssemblyAttributes () {
  system=Environment.GetEnvironmentVariable("SYSTEM");
  foreach (object attr in Assembly.GetExecutingAssembly()
     .GetCustomAttributes(false))
  {
    AssemblyTitleAttribute    titleAttr =attr as AssemblyTitleAttribute;
    if (titleAttr!=null) title =titleAttr.Title;
    AssemblyDescriptionAttribute    descAttr =attr as AssemblyDescriptionAttribute;
    if (descAttr!=null) description =descAttr.Description;
    AssemblyConfigurationAttribute   configAttr =attr as AssemblyConfigurationAttribute;
    if (configAttr!=null) configuration =configAttr.Configuration;
    AssemblyCompanyAttribute   companyAttr =attr as AssemblyCompanyAttribute ;
    if (companyAttr!=null) company =companyAttr.Company;
    AssemblyProductAttribute  productAttr =attr as AssemblyProductAttribute;
    if (productAttr!=null) product =productAttr.Product;
    AssemblyCopyrightAttribute    copyrightAttr =attr as AssemblyCopyrightAttribute;
    if (copyrightAttr!=null) copyright =copyrightAttr.Copyright;
    AssemblyTrademarkAttribute    trademarkAttr =attr as AssemblyTrademarkAttribute;
    if (trademarkAttr!=null) trademark =trademarkAttr.Trademark;
  }
  Version  vers=Assembly.GetExecutingAssembly()
    .GetName().Version;
   // The assembly version is prefixed so it prints as a readable label.
   version="C# Version "+vers.ToString();
name1 = product;
        name2 = description;
        author = copyright;
        address = trademark;
        // pName is the first space-separated word of the assembly title.
        string[] words = title.Split(new char[] { ' ' });
        pName = words[0];
}
public static void Prn(string st) {
  runTextOut.AppendText(st);
}
  public static void PLn(string st) {
    Prn (st + "\n");
  }
}
} // end of namespace
