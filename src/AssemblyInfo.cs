using System.Reflection;

[assembly: AssemblyTitle("FlyAKite")]
[assembly: AssemblyDescription("Wind factors of kite flights from line length, tension and angles")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("FlyAKite developers")]
[assembly: AssemblyProduct("FlyAKite - kite line shape and wind factor calculator")]
[assembly: AssemblyCopyright("Copyright (C) 2026 FlyAKite developers")]
[assembly: AssemblyTrademark("Runge-Kutta integration of the kite line, secant root search")]
[assembly: AssemblyVersion("1.0.0.0")]
