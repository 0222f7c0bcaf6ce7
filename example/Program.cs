/*
 * Builds a reference from packed verse bytes, prints its note code, tests whether it contains a
 * verse and overlaps a passage, sorts references with a Riferimento as the comparer, and maps
 * abbreviations to book numbers and back.
 */
using System;
using System.Collections;
using TestiBiblici;

// Genesi 1:1-3 e Giovanni 3:16 dalla parola 2 alla 9.
Riferimento riferimento = new Riferimento(new byte[] { 1, 1, 1, 1, 1, 3 });
// The eight-byte form adds a word bound after each book, chapter and verse triple, here words 2
// and 9.
riferimento.AggiungiBrano8Byte(new byte[] { 43, 3, 16, 2, 43, 3, 16, 9 });
Console.WriteLine("Codice di nota: " + riferimento.ComeNotaTuttoRiferimento());
Console.WriteLine("Contiene Genesi 1:2? " + riferimento.ContieneVersetto(new Riferimento(1, 1, 2)));
Console.WriteLine("Si sovrappone a Genesi 1:3-5? " + riferimento.ContieneBrano(new Riferimento(new byte[] { 1, 1, 3, 1, 1, 5 })));

ArrayList riferimenti = new ArrayList { new Riferimento(43, 3, 16), new Riferimento(1, 1, 1), new Riferimento(40, 5, 3) };
riferimenti.Sort(new Riferimento());
foreach (Riferimento ordinato in riferimenti)
{
    Console.WriteLine("Ordinato: " + ordinato.ComeNotaPrimoRiferimento());
}

LibriAbbreviazioniRiconosciuteHash libri = new LibriAbbreviazioniRiconosciuteHash();
libri["Gv"] = 43;
libri["Mt"] = 40;
Console.WriteLine("Gv e' il libro " + libri["Gv"] + "; il libro 40 si abbrevia " + libri.Abbreviazione(40));
