/*
 * Models references to Bible passages or to notes, with two string comparers, a word-occurrence
 * key and a record of text metadata alongside. Riferimento works in one of two modes chosen by
 * Versetti: in verse mode it holds passages as six-byte arrays (book, chapter and verse of the
 * start, then of the end), in note mode it holds note strings. In both modes numeroParola runs
 * parallel to the active list, one word-position list per entry, so adds, removals and sorting
 * keep the two aligned by index. Passages can be rendered as fixed-width 26-character note
 * strings, tested for equality, containment and overlap, and ordered by their first entry through
 * the IComparer implementation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;

namespace TestiBiblici
{
    /// <summary>
    /// Confronta due stringhe ignorando il caso.
    /// </summary>
    [ComVisible(false)]
    public class ConfrontoCI : IComparer<string>
    {
        /// <summary>
        /// Throws ArgumentNullException for a null argument, otherwise compares with
        /// invariant-culture rules ignoring case, so "abc" and "ABC" give 0.
        /// </summary>
        public int Compare(string x, string y)
        {
            if (x == null)
            {
                throw new ArgumentNullException("x"); //$NON-NLS-1$
            }
            if (y == null)
            {
                throw new ArgumentNullException("y"); //$NON-NLS-1$
            }
            return string.Compare(x, y, StringComparison.InvariantCultureIgnoreCase);
        }
    }

    /// <summary>
    /// Confronta due stringhe distinguendo il caso.
    /// </summary>
    [ComVisible(false)]
    public class ConfrontoCS : IComparer<string>
    {
        /// <summary>
        /// Same null checks as ConfrontoCI, but case counts, so "abc" and "ABC" give a non-zero
        /// result under invariant-culture rules.
        /// </summary>
        public int Compare(string x, string y)
        {
            if (x == null)
            {
                throw new ArgumentNullException("x"); //$NON-NLS-1$
            }
            if (y == null)
            {
                throw new ArgumentNullException("y"); //$NON-NLS-1$
            }
            return string.Compare(x, y, StringComparison.InvariantCulture);
        }
    }
    /// <summary>
    /// Serve per i risultati delle ricerche fatte parola per parola.
    /// </summary>
    [ComVisible(false)]
    [CLSCompliant(false)]
    public struct OccorrenzaParola : IComparable
    {
        /// <summary>
        /// Pairs an entry number (voce) with a word position inside it; both fields take part in
        /// ordering, equality and hashing.
        /// </summary>
        private uint voce;
        private ushort parola;

        public uint Voce
        {
            get { return this.voce; }
            set { this.voce = value; }
        }

        public ushort Parola
        {
            get { return this.parola; }
            set { this.parola = value; }
        }

        #region IComparable Members

        /// <summary>
        /// Orders by voce first and parola second, e.g. (5,9) before (6,1) and (6,1) before (6,2).
        /// </summary>
        public int CompareTo(object obj)
        {
            // The type is matched by its simple name; null or any other object falls through to
            // the ArgumentException below.
            if (obj != null && obj.GetType().Name == "OccorrenzaParola") //$NON-NLS-1$
            {
                OccorrenzaParola parolaDaConfrontare = (OccorrenzaParola)obj;
                if (this.voce < parolaDaConfrontare.voce)
                {
                    return -1;
                }
                if (this.voce > parolaDaConfrontare.voce)
                {
                    return 1;
                }
                if (this.Parola < parolaDaConfrontare.Parola)
                {
                    return -1;
                }
                if (this.Parola > parolaDaConfrontare.Parola)
                {
                    return 1;
                }
                return 0;
            }
            throw new ArgumentException("Object not of type OccorrenzaParola", "obj"); //$NON-NLS-1$ //$NON-NLS-2$
        }

        #endregion

        #region Metodi Sovrascritti

        public override bool Equals(object obj)
        {
            // Unlike CompareTo, a null or foreign object gives false instead of an exception.
            if (!(obj is OccorrenzaParola))
            {
                return false;
            }
            return (this.CompareTo(obj) == 0);
        }

        public override int GetHashCode()
        {
            // Equal values always give equal hashes; e.g. voce 10, parola 3 gives 5 XOR 3 = 6, and
            // voce 11 with parola 3 gives the same 6.
            return (int)(this.voce / 2) ^ this.parola;
        }

        #endregion

        #region Operatori

        /// <summary>
        /// Equality goes through Equals, which is CompareTo returning 0, i.e. both voce and parola
        /// match.
        /// </summary>
        public static bool operator ==(OccorrenzaParola primoOggetto, OccorrenzaParola secondoOggetto)
        {
            if (System.Object.ReferenceEquals(primoOggetto, null))
            {
                return System.Object.ReferenceEquals(secondoOggetto, null);
            }
            return primoOggetto.Equals(secondoOggetto);
        }

        public static bool operator !=(OccorrenzaParola primoOggetto, OccorrenzaParola secondoOggetto)
        {
            return !(primoOggetto == secondoOggetto);
        }

        /// <summary>
        /// The &lt; and &gt; operators follow the CompareTo order; no &lt;= or &gt;= operators are
        /// defined.
        /// </summary>
        public static bool operator <(OccorrenzaParola primoOggetto, OccorrenzaParola secondoOggetto)
        {
            return primoOggetto.CompareTo(secondoOggetto) < 0;
        }

        public static bool operator >(OccorrenzaParola primoOggetto, OccorrenzaParola secondoOggetto)
        {
            return primoOggetto.CompareTo(secondoOggetto) > 0;
        }

        #endregion
    }

    /// <summary>
    /// Tiene le informazioni di un file .bti
    /// </summary>
    [ComVisible(false)]
    public class VersioneInformazioni
    {
        private string versione;
        private string nomeDelFile;
        private string nome;
        private string abbreviazione;
        private string titolo;
        private string autore;
        private string casaEditrice;
        private string data;
        private string copyright;
        private string isbn;
        private string descrizione;
        private string lingua;
        private string versioneDelleNote;
        private TestoTipi tipo;
        private BloccatoTipi bloccato;

        public string Versione
        {
            get { return this.versione; }
            set { this.versione = value; }
        }

        public string NomeDelFile
        {
            get { return this.nomeDelFile; }
            set { this.nomeDelFile = value; }
        }

        public string Nome
        {
            get { return this.nome; }
            set { this.nome = value; }
        }

        public string Abbreviazione
        {
            get { return this.abbreviazione; }
            set { this.abbreviazione = value; }
        }

        public string Titolo
        {
            get { return this.titolo; }
            set { this.titolo = value; }
        }

        public string Autore
        {
            get { return this.autore; }
            set { this.autore = value; }
        }

        public string CasaEditrice
        {
            get { return this.casaEditrice; }
            set { this.casaEditrice = value; }
        }

        public string Data
        {
            get { return this.data; }
            set { this.data = value; }
        }

        public string Copyright
        {
            get { return this.copyright; }
            set { this.copyright = value; }
        }

        public string Isbn
        {
            get { return this.isbn; }
            set { this.isbn = value; }
        }

        public string Descrizione
        {
            get { return this.descrizione; }
            set { this.descrizione = value; }
        }

        public string Lingua
        {
            get { return this.lingua; }
            set { this.lingua = value; }
        }

        public string VersioneDelleNote
        {
            get { return this.versioneDelleNote; }
            set { this.versioneDelleNote = value; }
        }

        public TestoTipi Tipo
        {
            get { return this.tipo; }
            set { this.tipo = value; }
        }

        public BloccatoTipi Bloccato
        {
            get { return this.bloccato; }
            set { this.bloccato = value; }
        }

        /// <summary>
        /// Version starts as "0.0.0", every other string as empty, Tipo as None and Bloccato as
        /// Sbloccato, so a new instance exposes no null string until one is assigned.
        /// </summary>
        public VersioneInformazioni()
        {
            this.versione = "0.0.0"; //$NON-NLS-1$
            this.nomeDelFile = ""; //$NON-NLS-1$
            this.nome = ""; //$NON-NLS-1$
            this.abbreviazione = ""; //$NON-NLS-1$
            this.titolo = ""; //$NON-NLS-1$
            this.autore = ""; //$NON-NLS-1$
            this.casaEditrice = ""; //$NON-NLS-1$
            this.data = ""; //$NON-NLS-1$
            this.copyright = ""; //$NON-NLS-1$
            this.isbn = ""; //$NON-NLS-1$
            this.descrizione = ""; //$NON-NLS-1$
            this.lingua = ""; //$NON-NLS-1$
            this.versioneDelleNote = ""; //$NON-NLS-1$
            this.tipo = TestoTipi.None;
            this.bloccato = BloccatoTipi.Sbloccato;
        }
    }

    /// <summary>
    /// Tipo di dato che rappresenta il riferimento di una nota.
    /// </summary>
    /// <remarks>
    /// <para>Il riferimento di una nota può essere una parola, una frase, un brano sia di Bibbia, sia non.</para>
    /// <para>Se DaTradurre è true, le informazioni delle singole note nella lista sono state cancellate dal riferimento,
    /// per essere riscritte alla prima lettura.</para>
    /// </remarks>
    [ComVisible(false)]
    public class Riferimento : IComparer
    {
        /// <summary>
        /// True means passages in brani are the content, false means notes in note are; Count,
        /// Rimuovi, the copy constructor and Compare pick the list by this flag.
        /// </summary>
        private bool versetti;
        /// <summary>
        /// Each array is start book, chapter, verse, then end book, chapter, verse; a single verse
        /// has both halves equal, e.g. {43,3,16,43,3,16}.
        /// </summary>
        private List<byte[]> brani;
        private List<string> note;
        /// <summary>
        /// One list per entry of brani or note at the same index; an empty list means no word
        /// bounds, and when two or more items exist the first is the start word and the second the
        /// end word.
        /// </summary>
        internal List<List<ushort>> numeroParola; 
        private bool daTradurre;

        #region Proprietà

        public bool Versetti
        {
            get { return this.versetti; }
            set { this.versetti = value; }
        }

        /// <summary>
        /// Wraps the live list without copying, so changes through the returned collection reach
        /// brani, and the byte arrays are the stored ones; each access builds a new wrapper.
        /// </summary>
        public Collection<byte[]> Brani
        {
            get { return new Collection<byte[]>(this.brani); }
        }

        /// <summary>
        /// Same kind of live wrapper over the note list.
        /// </summary>
        public Collection<string> Note
        {
            get { return new Collection<string>(this.note); }
        }

        public bool DaTradurre
        {
            get { return this.daTradurre; }
            set { this.daTradurre = value; }
        }

        #endregion

        #region Costruttori

        /// <summary>
        /// Starts empty, in verse mode.
        /// </summary>
        public Riferimento()
        {
            this.CostruttoreComune();
        }

        /// <summary>
        /// Single-verse reference: start and end are the same verse, with an empty word list.
        /// </summary>
        public Riferimento(byte libro, byte capitolo, byte versetto)
        {
            this.CostruttoreComune();
            this.brani.Add(new byte[] { libro, capitolo, versetto, libro, capitolo, versetto });
            this.numeroParola.Add(new List<ushort>());
        }

        /// <summary>
        /// The array is stored as given, not copied, and is read later with the six-byte layout.
        /// </summary>
        public Riferimento(byte[] brano)
        {
            this.CostruttoreComune();
            this.brani.Add(brano);
            this.numeroParola.Add(new List<ushort>());
        }

        /// <summary>
        /// Empty reference; passing false puts it in note mode.
        /// </summary>
        public Riferimento(bool brano)
        {
            this.CostruttoreComune();
            this.versetti = brano;
        }
        
        /// <summary>
        /// Deep copy of the active mode only: in verse mode every six-byte array and word list is
        /// duplicated, in note mode the notes and word lists are, so passages of a note-mode source
        /// are not carried over.
        /// </summary>
        public Riferimento(Riferimento riferimento)
        {
            this.CostruttoreComune();
            this.versetti = riferimento.Versetti;
            this.daTradurre = riferimento.DaTradurre;
            if (this.versetti)
            {
                for (int contatore = 0; contatore < riferimento.Brani.Count; contatore++)
                {
                    this.brani.Add(new byte[] { riferimento.Brani[contatore][0], riferimento.Brani[contatore][1],
                        riferimento.Brani[contatore][2], riferimento.Brani[contatore][3], riferimento.Brani[contatore][4],
                        riferimento.Brani[contatore][5]});
                    this.numeroParola.Add(new List<ushort>());
                    // Positions go into a fresh list, so the copy shares no word list with the
                    // source.
                    for (int cont = 0; cont < riferimento.numeroParola[contatore].Count; cont++)
                    {
                        this.numeroParola[contatore].Add(riferimento.numeroParola[contatore][cont]);
                    }
                }
            }
            else
            {
                foreach (string str in riferimento.Note)
                {
                    this.note.Add(str);
                }
                // The word positions of the notes are copied list by list too.
                foreach (List<ushort> parole in riferimento.numeroParola)
                {
                    this.numeroParola.Add(new List<ushort>(parole));
                }
            }
        }

        /// <summary>
        /// Shared setup for every constructor: all three lists empty, verse mode on, DaTradurre
        /// left at false.
        /// </summary>
        private void CostruttoreComune()
        {
            this.brani = new List<byte[]>();
            this.note = new List<string>();
            this.numeroParola = new List<List<ushort>>();
            this.versetti = true;
        }

        #endregion

        #region Metodi

        /// <summary>
        /// Aggiunge un brano di Bibbia nel funzionamento standard usando informazioni con all'interno il numero di parole di ogni brano.
        /// </summary>
        /// <param name="brano">Informazioni del brano da aggiungere: versetto di inizio, numero di parola iniziale,
        /// versetto di fine e numero di parola finale</param>
        /// <remarks>è vincolante che le informazioni vengano passate nell'ordine detto sopra
        /// <para>Esempio: Giovanni 3:16 parola 1 - Giovanni 3:16 parola 12
        /// brano[0] = 43; brano[1] = 3; brano[2] = 16; brano[3] = 1; brano[4] = 43; brano[5] = 3; brano[6] = 16;
        /// brano[7] = 12</para></remarks>
        public void AggiungiBrano8Byte(byte[] brano)
        {
            // The word bytes 3 and 7 are dropped from the stored passage; the Giovanni example
            // above is stored as {43,3,16,43,3,16}.
            this.brani.Add(new byte[] { brano[0], brano[1], brano[2], brano[4], brano[5], brano[6] });
            List<ushort> paroleDelBrano = new List<ushort>(); 
            // Both word bytes zero means no word bounds, so the list stays empty; otherwise both
            // go in, e.g. [1,12], and a zero on one side is kept, e.g. [0,12].
            if (brano[3] != 0 || brano[7] != 0) {
                paroleDelBrano.Add(brano[3]); 
                paroleDelBrano.Add(brano[7]); 
            }
            this.numeroParola.Add(paroleDelBrano);
        }

        /// <summary>
        /// Rimuove il riferimento nella "posizione" indicata.
        /// </summary>
        /// <param name="numero">Numero del riferimento da rimuovere.</param>
        public void Rimuovi(int numero)
        {
            // An index outside 0..Count-1 is ignored silently; Count reads the list of the current
            // mode, so the index refers to brani or note accordingly.
            if (numero >= 0 && numero < this.Count)
            {
                if (this.versetti)
                {
                    this.brani.RemoveAt(numero);
                }
                else
                {
                    this.note.RemoveAt(numero);
                }
                // numeroParola is kept parallel to brani or note, so it loses the same entry.
                this.numeroParola.RemoveAt(numero);
            }
        }

        /// <summary>
        /// Versetti is not reset, so the mode survives clearing.
        /// </summary>
        public void Clear()
        {
            this.brani.Clear();
            this.note.Clear();
            this.numeroParola.Clear();
            this.daTradurre = false;
        }

        /// <summary>
        /// Compares only the start book, chapter and verse of two passages; both indices must be
        /// valid or the list indexer throws ArgumentOutOfRangeException.
        /// </summary>
        public bool PrimoVersettoUguale(int primoIndice, int secondoIndice)
        {
            return (this.brani[primoIndice][0] == this.brani[secondoIndice][0] &&
                  this.brani[primoIndice][1] == this.brani[secondoIndice][1] &&
                  this.brani[primoIndice][2] == this.brani[secondoIndice][2]);
        }

        /// <summary>
        /// Ritorna true quando il brano ha il primo e ultimo versetto uguali.
        /// </summary>
        public bool SoloUnoVersetto(int indice)
        {
            // Word positions are not looked at, so 3:16 words 1-12 still counts as a single verse.
            return (this.brani[indice][0] == this.brani[indice][3] &&
                  this.brani[indice][1] == this.brani[indice][4] &&
                  this.brani[indice][2] == this.brani[indice][5]);
        }
      
        /// <summary>
        /// Ordina le note nella maniera "standard" di Confronta Testi.
        /// </summary>
        internal void OrdinaNote()
        {
            // Default string sort with the current culture; numeroParola is reordered with the notes.
            string[] noteOrdinate = this.note.ToArray();
            List<ushort>[] paroleOrdinate = this.numeroParola.ToArray();
            // Array.Sort needs the items array at least as long as the keys, which the
            // one-word-list-per-note rule provides; otherwise it throws ArgumentException.
            Array.Sort(noteOrdinate, paroleOrdinate);
            this.note.Clear();
            this.note.AddRange(noteOrdinate);
            this.numeroParola.Clear();
            this.numeroParola.AddRange(paroleOrdinate);
        }

        #endregion

        #region Metodi interni

        /// <summary>
        /// Conta i riferimenti.
        /// </summary>
        public int Count
        {
            // Counts only the list of the active mode; entries left in the other list are not
            // counted.
            get
            {
                if (!this.versetti)
                {
                    return this.note.Count;
                }
                return this.brani.Count;
            }
        }

        /// <summary>
        /// Adds an empty word list so numeroParola stays aligned with brani; the array is kept as
        /// given.
        /// </summary>
        public void AggiungiBrano(byte[] brano)
        {
            this.brani.Add(brano);
            this.numeroParola.Add(new List<ushort>());
        }

        /// <summary>
        /// Aggiunge un intero riferimento.
        /// </summary>
        public void AggiungiBraniDaRiferimento(Riferimento riferimento)
        {
            // Reads the source's brani whatever its mode; the byte arrays are shared with the
            // source, while its word lists are copied through AggiungiBranoEParole.
            for (int contatore = 0; contatore < riferimento.Brani.Count; contatore++)
            {
                this.AggiungiBranoEParole(riferimento.Brani[contatore], new Collection<ushort>(riferimento.numeroParola[contatore]));
            }
        }

        /// <summary>
        /// Aggiunge un brano di Bibbia.
        /// </summary>
        /// <param name="brano">Informazioni del brano da aggiungere: BBCCCVVV</param>
        [CLSCompliant(false)]
        public void AggiungiBranoEParole(byte[] brano, Collection<ushort> parole)
        {
            // The word collection is copied into a new list; the passage array is stored as given.
            this.brani.Add(brano);
            this.numeroParola.Add(new List<ushort>(parole));
        }

        /// <summary>
        /// Aggiunge un riferimento per nota a parola/frase
        /// </summary>
        [CLSCompliant(false)]
        public void AggiungiNotaEParole(string nota, Collection<ushort> parole)
        {
            // Note-mode counterpart: the note and its word positions go in at the same index.
            this.note.Add(nota);
            this.numeroParola.Add(new List<ushort>(parole));
        }

        /// <summary>
        /// Al contrario della dizione precedente (Brano2...) ritorna brano nella versione come nota di una AGGIUNTA o DA TRADURRE
        /// </summary>
        public string ComeNotaTuttoRiferimento()
        {
            // Passages are joined with no separator, each in the 26-character form, so three
            // passages give 78 characters; the capacity is sized for that.
            if (this.brani.Count > 0)
            {
                StringBuilder risultato = new StringBuilder(26 * this.Brani.Count);
                for (int contatore = 0; contatore < this.Brani.Count; contatore++)
                {
                    risultato.Append(ComeNotaUnBrano(contatore));
                }
                return risultato.ToString();
            }
            return ""; //$NON-NLS-1$
        }


        /// <summary>
        /// Same form for passage 0 only, or an empty string when there are no passages.
        /// </summary>
        public string ComeNotaPrimoRiferimento()
        {
            if (this.brani.Count > 0)
            {
                return this.ComeNotaUnBrano(0);
            }
            return ""; //$NON-NLS-1$
        }

        private string ComeNotaUnBrano(int numeroBrano)
        {
            // Builds "#" + book (2) + chapter (3) + verse (3) + start word (4) + "-" + end book,
            // chapter, verse and end word with the same widths, 26 characters; Giovanni 3:16 words
            // 1-12 gives "#430030160001-430030160012".
            StringBuilder risultato = new StringBuilder("#", 32); //$NON-NLS-1$ //Il numero di caratteri previsto è 26
            string brano = "0" + this.brani[numeroBrano][0] //$NON-NLS-1$
                .ToString(CultureInfo.InvariantCulture);
            // Prefixing zeros and removing from the front keeps the last two characters: "0"+"5"
            // stays "05", "0"+"43" becomes "43".
            brano = brano.Remove(0, brano.Length - 2);
            risultato.Append(brano);
            brano = "00" + this.brani[numeroBrano][1] //$NON-NLS-1$
                .ToString(CultureInfo.InvariantCulture);
            // Same padding to three characters: "00"+"3" gives "003", "00"+"255" gives "255".
            brano = brano.Remove(0, brano.Length - 3);
            risultato.Append(brano);
            brano = "00" + this.brani[numeroBrano][2] //$NON-NLS-1$
                .ToString(CultureInfo.InvariantCulture);
            brano = brano.Remove(0, brano.Length - 3);
            risultato.Append(brano);
            // Fewer than two positions, including exactly one, writes 0000 as the start word; the
            // end word slot below follows the same test.
            if (this.numeroParola[numeroBrano].Count < 2)
            {
                risultato.Append("0000-");
            }
            else
            {
                // Start word padded to four digits, e.g. 1 becomes "0001".
                brano = "0000" + this.numeroParola[numeroBrano][0] //$NON-NLS-1$
                    .ToString(CultureInfo.InvariantCulture);
                brano = brano.Remove(0, brano.Length - 4);
                risultato.Append(brano)
                    .Append("-"); //$NON-NLS-1$
            }
            brano = "0" + this.brani[numeroBrano][3] //$NON-NLS-1$
                .ToString(CultureInfo.InvariantCulture);
            brano = brano.Remove(0, brano.Length - 2);
            risultato.Append(brano);
            brano = "00" + this.brani[numeroBrano][4] //$NON-NLS-1$
                .ToString(CultureInfo.InvariantCulture);
            brano = brano.Remove(0, brano.Length - 3);
            risultato.Append(brano);
            brano = "00" + this.brani[numeroBrano][5] //$NON-NLS-1$
                .ToString(CultureInfo.InvariantCulture);
            brano = brano.Remove(0, brano.Length - 3);
            risultato.Append(brano);
            if (this.numeroParola[numeroBrano].Count < 2)
            {
                risultato.Append("0000");
            }
            else
            {
                brano = "0000" + this.numeroParola[numeroBrano][1] //$NON-NLS-1$
                    .ToString(CultureInfo.InvariantCulture);
                brano = brano.Remove(0, brano.Length - 4);
                risultato.Append(brano);
            }
            string ritornaBrano = risultato.ToString();
            // With end chapter and verse both 255 and end word 0, the start chapter and verse and
            // the whole end part but the book become zeros: "#430010010000-432552550000" turns
            // into "#430000000000-430000000000".
            if (ritornaBrano.EndsWith("2552550000", StringComparison.Ordinal)) //$NON-NLS-1$
            {
                ritornaBrano = ritornaBrano.Substring(0, 3) + "000000" + ritornaBrano.Substring(9, 7) + "0000000000"; //$NON-NLS-1$ //$NON-NLS-2$ //$NON-NLS-3$
            }
            // With end verse 255 and end word 0, the start verse and the end verse and word become
            // zeros: "#430030010000-430032550000" turns into "#430030000000-430030000000". A
            // string rewritten by the step above ends in zeros and so does not match here.
            if (ritornaBrano.EndsWith("2550000", StringComparison.Ordinal)) //$NON-NLS-1$
            {
                ritornaBrano = ritornaBrano.Substring(0, 6) + "000" + ritornaBrano.Substring(9, 10) + "0000000"; //$NON-NLS-1$ //$NON-NLS-2$ //$NON-NLS-3$
            }
            return ritornaBrano;
        }
        
        /// <summary>
        /// Structural equality: mode, DaTradurre, the three list lengths, every passage byte, every
        /// note (ordinal string equality) and every word position must match. The loops keep going
        /// after a mismatch, which does not change the result.
        /// </summary>
        public bool Uguale(Riferimento riferimentoDaConfrontare)
        {
            if (this.brani.Count != riferimentoDaConfrontare.brani.Count || 
                this.note.Count != riferimentoDaConfrontare.note.Count || 
                this.daTradurre != riferimentoDaConfrontare.DaTradurre ||
                this.numeroParola.Count != riferimentoDaConfrontare.numeroParola.Count || 
                this.versetti != riferimentoDaConfrontare.Versetti)
            {
                return false;
            }
            bool uguale = true;
            for (int contatore = 0; contatore < this.brani.Count; contatore++)
            {
                if (this.brani[contatore][0] != riferimentoDaConfrontare.brani[contatore][0]
                    || this.brani[contatore][1] != riferimentoDaConfrontare.brani[contatore][1]
                    || this.brani[contatore][2] != riferimentoDaConfrontare.brani[contatore][2]
                    || this.brani[contatore][3] != riferimentoDaConfrontare.brani[contatore][3]
                    || this.brani[contatore][4] != riferimentoDaConfrontare.brani[contatore][4]
                    || this.brani[contatore][5] != riferimentoDaConfrontare.brani[contatore][5])
                {
                    uguale = false;
                }
            }
            for (int contatore = 0; contatore < this.note.Count; contatore++)
            {
                if (this.note[contatore] != riferimentoDaConfrontare.note[contatore])
                {
                    uguale = false;
                }
            }
            for (int contatore = 0; contatore < this.numeroParola.Count; contatore++)
            {
                if (this.numeroParola[contatore].Count != riferimentoDaConfrontare.numeroParola[contatore].Count)
                {
                    uguale = false;
                }
                else
                {
                    for (int cont = 0; cont < this.numeroParola[contatore].Count; cont++)
                    {
                        if (this.numeroParola[contatore][cont] != riferimentoDaConfrontare.numeroParola[contatore][cont])
                        {
                            uguale = false;
                        }
                    }
                }
            }
            return uguale;
        }
        
        /// <summary>
        /// Only the start verse of the argument's first passage is sought, ignoring word positions;
        /// an argument with no passages gives false.
        /// </summary>
        public bool ContieneVersetto(Riferimento versettoDaRicercare)
        {
            if (versettoDaRicercare.brani.Count == 0)
            {
                return false;
            }
            byte[] range = versettoDaRicercare.brani[0];
            foreach (byte[] brano in this.brani)
            {
                // True when some passage starts at or before that verse and ends at or after it,
                // comparing book, then chapter, then verse: {43,3,1,43,3,20} contains 43:3:16.
                if ((brano[0] < range[0] || (brano[0] == range[0] && brano[1] < range[1]) || (brano[0] == range[0] && brano[1] == range[1] && brano[2] <= range[2])) &&
                     (brano[3] > range[0] || (brano[3] == range[0] && brano[4] > range[1]) || (brano[3] == range[0] && brano[4] == range[1] && brano[5] >= range[2])))
                {
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// True as soon as any passage of the argument overlaps any passage here; either side empty
        /// gives false.
        /// </summary>
        public bool ContieneBrano(Riferimento branoDaRicercare)
        {
            foreach (byte[] brano1 in branoDaRicercare.brani)
            {
                foreach (byte[] brano2 in this.brani)
                {
                    if (Sovrapposizione(brano2, brano1))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        
        private static bool Sovrapposizione(byte[] b1, byte[] b2)
        {
            // Inclusive overlap: b1 starts at or before the end of b2 and ends at or after the
            // start of b2, in book-chapter-verse order, so passages sharing one verse count, e.g.
            // {1,1,1,1,1,5} and {1,1,5,1,2,1}.
            return ((b1[0] < b2[3] || (b1[0] == b2[3] && b1[1] < b2[4]) || (b1[0] == b2[3] && b1[1] == b2[4] && b1[2] <= b2[5])) &&
                    (b1[3] > b2[0] || (b1[3] == b2[0]
                                       && b1[4] > b2[1])
                     || (b1[3] == b2[0] && b1[4] == b2[1] && b1[5] >= b2[2])));
        }
        
        /// <summary>
        /// Ordina solo per il primo riferimento nell'ordinamento di Confronta Testi.
        /// </summary>
        public int Compare(object x, object y)
        {
            // A failed cast, a null argument or any other error inside comes out as
            // ArgumentException wrapping the original exception.
            try
            {
                Riferimento primo = (Riferimento)x;
                Riferimento secondo = (Riferimento)y;
                // References with a Count of 0 sort before any non-empty one, and two of them
                // compare equal.
                if (primo.Count == 0)
                {
                    if (secondo.Count == 0)
                    {
                        return 0;
                    }
                    else
                    {
                        return -1;
                    }
                }
                if (secondo.Count == 0)
                {
                    return 1;
                }
                if (primo.Versetti) //In ogni riferimento c'è solo il "primo" riferimento
                {
                    if (secondo.Versetti)
                    {
                        // Verse references are ordered by the start book, chapter and verse of
                        // their first passage; the passage end is not used.
                        byte[] primoBrano = primo.brani[0];
                        byte[] secondoBrano = secondo.brani[0];
                        if (primoBrano[0] < secondoBrano[0])
                        {
                            return -1;
                        }
                        if (primoBrano[0] > secondoBrano[0])
                        {
                            return 1;
                        }
                        if (primoBrano[1] < secondoBrano[1])
                        {
                            return -1;
                        }
                        if (primoBrano[1] > secondoBrano[1])
                        {
                            return 1;
                        }
                        if (primoBrano[2] < secondoBrano[2])
                        {
                            return -1;
                        }
                        if (primoBrano[2] > secondoBrano[2])
                        {
                            return 1;
                        }
                        List<ushort> paroleDelPrimo = primo.numeroParola[0];
                        List<ushort> paroleDelSecondo = secondo.numeroParola[0];
                        // On the same start verse, a passage without word positions comes first;
                        // otherwise the start word decides, e.g. word 1 before word 5.
                        if (paroleDelPrimo.Count == 0)
                        {
                            if (paroleDelSecondo.Count == 0)
                            {
                                return 0;
                            }
                            return -1;
                        }
                        if (paroleDelSecondo.Count == 0)
                        {
                            return 1;
                        }
                        if (paroleDelPrimo[0] < paroleDelSecondo[0])
                        {
                            return -1;
                        }
                        if (paroleDelPrimo[0] > paroleDelSecondo[0])
                        {
                            return 1;
                        }
                        return 0;
                    }
                    // Any verse-mode reference sorts before any note-mode one.
                    return -1;
                }
                if (secondo.Versetti)
                {
                    return 1;
                }
                //Se sono delle note
                if (primo.note[0] == secondo.note[0])
                {
                    // Equal first notes fall back to the start word position, as for verses.
                    List<ushort> paroleDelPrimo = primo.numeroParola[0];
                    List<ushort> paroleDelSecondo = secondo.numeroParola[0];
                    if (paroleDelPrimo.Count == 0)
                    {
                        if (paroleDelSecondo.Count == 0)
                        {
                            return 0;
                        }
                        return -1;
                    }
                    if (paroleDelSecondo.Count == 0)
                    {
                        return 1;
                    }
                    if (paroleDelPrimo[0] < paroleDelSecondo[0])
                    {
                        return -1;
                    }
                    if (paroleDelPrimo[0] > paroleDelSecondo[0])
                    {
                        return 1;
                    }
                    return 0;
                }
                // Different notes are ordered ordinally, while OrdinaNote uses the default
                // culture-aware string sort, so the two orders can differ on case or accents.
                return string.Compare(primo.note[0], secondo.note[0], StringComparison.Ordinal);
            }
            catch (Exception eccezione)
            {
                throw new ArgumentException(eccezione.Message, eccezione);
            }
        }
        #endregion
    }
}
