/*
 * Exercises Riferimento through small builders: Brano for a six-byte passage, Nota for a non-verse
 * reference holding a note and its word numbers, and GenesiEGiovanni for two passages with word
 * bounds on the second. The cases check note codes, equality, containment, ordering as an
 * IComparer, removal and copying.
 */
using System.Collections;
using System.Collections.ObjectModel;
using TestiBiblici;
using Xunit;

public class RiferimentoTest
{
    private static Riferimento Brano(params byte[] brano)
    {
        return new Riferimento(brano);
    }

    private static Riferimento Nota(string nota, params ushort[] parole)
    {
        Riferimento riferimento = new Riferimento(false);
        riferimento.AggiungiNotaEParole(nota, new Collection<ushort>(parole));
        return riferimento;
    }

    private static Riferimento GenesiEGiovanni()
    {
        Riferimento riferimento = new Riferimento();
        riferimento.AggiungiBrano(new byte[] { 1, 1, 1, 1, 1, 3 });
        // Six-byte passages get word 0 in the note code, while this eight-byte one keeps words 2
        // and 9.
        riferimento.AggiungiBrano8Byte(new byte[] { 43, 3, 16, 2, 43, 3, 16, 9 });
        return riferimento;
    }

    [Fact]
    public void CodiciDiNota()
    {
        // Each bound is written as two book digits, three chapter, three verse and four word
        // digits, so book 43, chapter 3, verse 16, word 0 becomes 430030160000; a single verse
        // repeats as both bounds.
        Assert.Equal("#430030160000-430030160000", new Riferimento(43, 3, 16).ComeNotaTuttoRiferimento());
        Riferimento riferimento = GenesiEGiovanni();
        // Only the first passage is written here, while ComeNotaTuttoRiferimento joins every
        // passage, each prefixed with #.
        Assert.Equal("#010010010000-010010030000", riferimento.ComeNotaPrimoRiferimento());
        Assert.Equal("#010010010000-010010030000#430030160002-430030160009", riferimento.ComeNotaTuttoRiferimento());
        Riferimento paroleZero = new Riferimento();
        paroleZero.AggiungiBrano8Byte(new byte[] { 43, 3, 16, 0, 43, 3, 17, 0 });
        Assert.Equal("#430030160000-430030170000", paroleZero.ComeNotaTuttoRiferimento());
        paroleZero.AggiungiBraniDaRiferimento(riferimento);
        Assert.Equal("#430030160000-430030170000#010010010000-010010030000#430030160002-430030160009",
            paroleZero.ComeNotaTuttoRiferimento());
        // An end verse of 255 is expected to zero the verse digits of both bounds, and an end
        // chapter of 255 to zero the chapter digits too.
        Assert.Equal("#430030000000-430030000000", Brano(43, 3, 16, 43, 3, 255).ComeNotaTuttoRiferimento());
        Assert.Equal("#430000000000-430000000000", Brano(43, 3, 16, 43, 255, 255).ComeNotaTuttoRiferimento());
        Assert.Equal("", new Riferimento().ComeNotaTuttoRiferimento());
        Assert.Equal("", new Riferimento(false).ComeNotaPrimoRiferimento());
    }

    [Fact]
    public void UgualeEVersettiUguali()
    {
        Riferimento riferimento = GenesiEGiovanni();
        Assert.True(riferimento.Uguale(new Riferimento(riferimento)));
        Riferimento altreParole = new Riferimento();
        altreParole.AggiungiBrano(new byte[] { 1, 1, 1, 1, 1, 3 });
        altreParole.AggiungiBrano8Byte(new byte[] { 43, 3, 16, 2, 43, 3, 16, 8 });
        // Uguale compares word bounds as well; only the last word differs here.
        Assert.False(riferimento.Uguale(altreParole));
        Riferimento daTradurre = GenesiEGiovanni();
        daTradurre.DaTradurre = true;
        Assert.False(riferimento.Uguale(daTradurre));
        // The Genesis passage spans verses 1 to 3, while the John passage is one verse despite its
        // word bounds.
        Assert.False(riferimento.SoloUnoVersetto(0));
        Assert.True(riferimento.SoloUnoVersetto(1));
        riferimento.AggiungiBrano(new byte[] { 1, 1, 1, 1, 1, 5 });
        // After adding Genesis 1:1-5, passages 0 and 2 share their first verse while passage 1
        // starts elsewhere.
        Assert.True(riferimento.PrimoVersettoUguale(0, 2));
        Assert.False(riferimento.PrimoVersettoUguale(0, 1));
    }

    [Fact]
    public void ContieneVersettoEBrano()
    {
        Riferimento riferimento = Brano(1, 1, 5, 1, 1, 10);
        // This passage crosses chapters and books, from 1 49:20 to 2 1:5, so 1 50:1 falls inside
        // it.
        riferimento.AggiungiBrano(new byte[] { 1, 49, 20, 2, 1, 5 });
        Assert.True(riferimento.ContieneVersetto(new Riferimento(1, 1, 7)));
        // Both bounds are inclusive: verses 5 and 10 count, 4 and 11 do not.
        Assert.True(riferimento.ContieneVersetto(new Riferimento(1, 1, 5)));
        Assert.True(riferimento.ContieneVersetto(new Riferimento(1, 1, 10)));
        Assert.False(riferimento.ContieneVersetto(new Riferimento(1, 1, 4)));
        Assert.False(riferimento.ContieneVersetto(new Riferimento(1, 1, 11)));
        Assert.True(riferimento.ContieneVersetto(new Riferimento(1, 50, 1)));
        Assert.True(riferimento.ContieneVersetto(new Riferimento(2, 1, 5)));
        Assert.False(riferimento.ContieneVersetto(new Riferimento(2, 1, 6)));
        Assert.False(riferimento.ContieneVersetto(new Riferimento()));
        // Any overlap counts, even one that only touches a bound, like 1 1:10.
        Assert.True(riferimento.ContieneBrano(Brano(1, 1, 10, 1, 2, 1)));
        Assert.True(riferimento.ContieneBrano(Brano(1, 48, 1, 1, 49, 20)));
        Assert.False(riferimento.ContieneBrano(Brano(1, 1, 11, 1, 49, 19)));
        Assert.False(riferimento.ContieneBrano(new Riferimento()));
    }

    [Fact]
    public void OrdinamentoComeIComparer()
    {
        Riferimento vuoto = new Riferimento(false);
        Riferimento genesi = new Riferimento(1, 1, 1);
        Riferimento giovanni = new Riferimento(43, 3, 16);
        Riferimento giovanniParole = new Riferimento();
        giovanniParole.AggiungiBrano8Byte(new byte[] { 43, 3, 16, 2, 43, 3, 16, 9 });
        Riferimento giovanniAltreParole = new Riferimento();
        giovanniAltreParole.AggiungiBrano8Byte(new byte[] { 43, 3, 16, 5, 43, 3, 16, 6 });
        Riferimento notaB = Nota("B");
        Riferimento notaA1 = Nota("a", 1, 2);
        Riferimento notaA3 = Nota("a", 3, 4);
        ArrayList riferimenti = new ArrayList { notaA3, giovanniAltreParole, notaB, giovanni, notaA1, genesi, giovanniParole, vuoto };
        // A fresh Riferimento serves only as the comparer; the expected order puts the empty
        // reference first, verse references by position and then word bounds, and notes last, by
        // note text with "B" ahead of "a" and then by words.
        riferimenti.Sort(new Riferimento());
        Assert.Equal(new object[] { vuoto, genesi, giovanni, giovanniParole, giovanniAltreParole, notaB, notaA1, notaA3 },
            riferimenti.ToArray());
    }

    [Fact]
    public void RimuoviFuoriIntervalloEClear()
    {
        Riferimento riferimento = GenesiEGiovanni();
        // Indexes that are negative or equal to Count are ignored and leave the reference
        // unchanged.
        riferimento.Rimuovi(-1);
        riferimento.Rimuovi(2);
        Assert.True(riferimento.Uguale(GenesiEGiovanni()));
        Riferimento note = Nota("amore", 3, 5);
        note.DaTradurre = true;
        // Clear resets the count, the Versetti flag and DaTradurre, so the result equals a fresh
        // non-verse reference.
        note.Clear();
        Assert.Equal(0, note.Count);
        Assert.False(note.Versetti);
        Assert.True(note.Uguale(new Riferimento(false)));
    }

    [Fact]
    public void RimuoviTogliAncheLeParole()
    {
        Riferimento riferimento = GenesiEGiovanni();
        // Removing a passage drops its word bounds with it, so what remains equals the John
        // passage alone.
        riferimento.Rimuovi(0);
        Assert.Equal("#430030160002-430030160009", riferimento.ComeNotaTuttoRiferimento());
        Riferimento giovanni = new Riferimento();
        giovanni.AggiungiBrano8Byte(new byte[] { 43, 3, 16, 2, 43, 3, 16, 9 });
        Assert.True(riferimento.Uguale(giovanni));
        Riferimento note = Nota("a", 1, 2);
        note.AggiungiNotaEParole("b", new Collection<ushort> { 3, 4 });
        // For notes, removal also takes that note's words, leaving note b with 3 and 4.
        note.Rimuovi(0);
        Assert.True(note.Uguale(Nota("b", 3, 4)));
    }

    [Fact]
    public void CopiaDiUnaNotaTieneLeParole()
    {
        Riferimento nota = Nota("amore", 3, 5);
        Riferimento copia = new Riferimento(nota);
        Assert.True(copia.Uguale(nota));
        // The copy keeps words 3 and 5, which rank before 4 and 6 under the same note text.
        Assert.True(new Riferimento().Compare(copia, Nota("amore", 4, 6)) < 0);
    }
}
