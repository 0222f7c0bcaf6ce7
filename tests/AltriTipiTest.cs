/*
 * Checks the string comparers, the ordering and equality operators of word occurrences, and the
 * two-way abbreviation table, each only through observable results.
 */
using System;
using System.Collections.Generic;
using TestiBiblici;
using Xunit;

public class AltriTipiTest
{
    [Fact]
    public void ConfrontiOrdinanoIgnorandoOTenendoContoDelCaso()
    {
        List<string> parole = new List<string> { "b", "C", "a" };
        // Ignoring case, "C" sorts as "c", so it lands after "b".
        parole.Sort(new ConfrontoCI());
        Assert.Equal(new[] { "a", "b", "C" }, parole);
        Assert.Equal(0, new ConfrontoCI().Compare("amore", "AMORE"));
        Assert.NotEqual(0, new ConfrontoCS().Compare("amore", "AMORE"));
        Assert.True(new ConfrontoCS().Compare("a", "b") < 0);
        Assert.Throws<ArgumentNullException>(() => new ConfrontoCI().Compare(null, "a"));
        Assert.Throws<ArgumentNullException>(() => new ConfrontoCS().Compare("a", null));
    }

    [Fact]
    public void OccorrenzeOrdinatePerVoceEPoiPerParola()
    {
        OccorrenzaParola a = new OccorrenzaParola { Voce = 5, Parola = 900 };
        OccorrenzaParola b = new OccorrenzaParola { Voce = 6, Parola = 1 };
        OccorrenzaParola c = new OccorrenzaParola { Voce = 6, Parola = 2 };
        OccorrenzaParola[] occorrenze = { c, b, a };
        // Voce decides first, so a with Parola 900 still precedes b with Parola 1; Parola only
        // breaks the tie between b and c.
        Array.Sort(occorrenze);
        Assert.Equal(new[] { a, b, c }, occorrenze);
        Assert.True(a < b && b < c && c > a);
        Assert.True(b == new OccorrenzaParola { Voce = 6, Parola = 1 });
        Assert.True(b != c);
        Assert.Throws<ArgumentException>(() => a.CompareTo("OccorrenzaParola"));
    }

    [Fact]
    public void AbbreviazioniDaLibroEViceversa()
    {
        LibriAbbreviazioniRiconosciuteHash libri = new LibriAbbreviazioniRiconosciuteHash();
        libri["Gv"] = 43;
        libri["Giov"] = 43;
        libri["Mt"] = 40;
        Assert.Equal(40, libri["Mt"]);
        // Book 43 has two abbreviations, so the reverse lookup may return either one and the test
        // accepts both.
        Assert.Contains(libri.Abbreviazione(43), new[] { "Gv", "Giov" });
        // An unknown book number gives an empty string, while an unknown abbreviation throws
        // KeyNotFoundException.
        Assert.Equal("", libri.Abbreviazione(1));
        Assert.True(libri.ContainsKey("Giov"));
        Assert.False(libri.ContainsKey("Mc"));
        Assert.Throws<KeyNotFoundException>(() => libri["Mc"]);
        libri.Clear();
        Assert.False(libri.ContainsKey("Gv"));
        // Clear also empties the lookup from book to abbreviation.
        Assert.Equal("", libri.Abbreviazione(43));
    }
}
