#:project ../src/Agent.csproj
// Looks a drug up: dotnet run example/Example.cs -- <connection string> <AUSTR> [barcode]
using Agent.DL;
using Agent.Models;

Script script = new Script { AUSTR = args[1], Barcode = args.Length > 2 ? args[2] : null };
MasterDrug md = new PractiDrugStore(args[0], "").FindDrug(script);
Console.WriteLine(md == null ? "No drug found"
    : $"{md.ID} {md.DrugCode} {md.DrugName} {md.Strength} {md.AUSTR} {md.Barcode}");
