/*
 * Maps keyword names to a fixed spelling through one static table, which the static constructor
 * fills and nothing in this class changes afterwards. Callers may pass any casing, because
 * obdelixGetToken upper-cases the text before it looks it up, and obdelixExistsToken only tests
 * that result against null. The private constructor leaves the two static methods as the only way
 * in, so there is no per-instance state.
 */
using System;
using System.Collections;

namespace com.lornetro.x3.formaterJ
{
	/// <summary>
	/// Description résumée de CJFmtObdelixTokensList.
	/// </summary>
	public class CJFmtObdelixTokensList : CJFmtObject
	{
		/// <summary>
		/// Liste synchronisée des tokens lornetro
		/// </summary>
		private static readonly Hashtable pObdelixList;

		/// <summary>
		/// Kept private so no instances are made; the lookups need none.
		/// </summary>
		private CJFmtObdelixTokensList()
		{
		}

		/// <summary>
		/// Vérifie l'existence d'un token lornetro
		/// </summary>
		/// <param name="aStr">Token à rechercher</param>
		/// <returns>TRUE, le token existe, sinon FALSE</returns>
		public static Boolean obdelixExistsToken(String aStr)
		{
			// This inherits obdelixGetToken's rules, so a null argument throws instead of returning
			// false, and an empty string returns false because it is not a key.
			return (obdelixGetToken(aStr)!=null);
		}

		/// <summary>
		/// Retourne la description d'un token lornetro
		/// </summary>
		/// <param name="aStr">Token recherché</param>
		/// <returns>Retourne la description du token lornetro. Null si le token n'existe pas.</returns>
		public static String obdelixGetToken(String aStr)
		{
			// The upper-cased text is the key, so lookups ignore case: "Chr$" becomes "CHR$" and
			// returns "chr$", "endif" returns "Endif", and "ATAN3" returns null because only whole
			// keys match. ToUpper follows the current culture. The Hashtable indexer returns null
			// for a missing key, and casting that null to String leaves it null.
			return (String) pObdelixList[aStr.ToUpper()];
		}

		/// <summary>
		/// Constructeur statique pour peuplement de la coll.
		/// </summary>
		static CJFmtObdelixTokensList()
		{
			// The CLR runs the static constructor once, before the first call to obdelixExistsToken or
			// obdelixGetToken. The table is therefore fully filled before any lookup. The Synchronized
			// wrapper makes concurrent reads safe and would serialise any writes added later.
			pObdelixList = Hashtable.Synchronized(new Hashtable());
			// Keys must be written in upper case, because a lookup only ever searches with
			// upper-cased text, so a lower-case key here could never be found. The indexer setter
			// replaces an existing key instead of throwing, so a repeated key would keep only its
			// last value.
			pObdelixList["ABS"]="abs";
			pObdelixList["ACH"]="ach";
			pObdelixList["ACOS"]="acos";
			pObdelixList["ACTIHGUP"]="actihgup";
			pObdelixList["ACTZO"]="Actzo";
			pObdelixList["ADDITM"]="Additm";
			pObdelixList["ADDMEN"]="Addmen";
			pObdelixList["ADDMONTH"]="addmonth";
			pObdelixList["ADXCIO"]="adxcio";
			pObdelixList["ADXCTX"]="adxctx";
			pObdelixList["ADXDBC"]="adxdbc";
			pObdelixList["ADXDBO"]="adxdbo";
			pObdelixList["ADXDBX"]="adxdbx";
			pObdelixList["ADXDCS"]="adxdcs";
			pObdelixList["ADXDIR"]="adxdir";
			pObdelixList["ADXDLREC"]="adxdlrec";
			pObdelixList["ADXDPG"]="adxdpg";
			pObdelixList["ADXFMT"]="adxfmt";
			pObdelixList["ADXFNAME"]="adxfname";
			pObdelixList["ADXGTB"]="adxgtb";
			pObdelixList["ADXIFS"]="adxifs";
			pObdelixList["ADXIOA"]="adxioa";
			pObdelixList["ADXIRS"]="adxirs";
			pObdelixList["ADXIUM"]="adxium";
			pObdelixList["ADXKPG"]="adxkpg";
			pObdelixList["ADXKSP"]="adxksp";
			pObdelixList["ADXLIG"]="adxlig";
			pObdelixList["ADXLOG"]="adxlog";
			pObdelixList["ADXMAC"]="adxmac";
			pObdelixList["ADXMBM"]="adxmbm";
			pObdelixList["ADXMDA"]="adxmda";
			pObdelixList["ADXMOTHER"]="adxmother";
			pObdelixList["ADXMPR"]="adxmpr";
			pObdelixList["ADXMSO"]="adxmso";
			pObdelixList["ADXMTO"]="adxmto";
			pObdelixList["ADXMUA"]="adxmua";
			pObdelixList["ADXMXL"]="adxmxl";
			pObdelixList["ADXNFS"]="adxnfs";
			pObdelixList["ADXPAM"]="adxpam";
			pObdelixList["ADXPID"]="adxpid";
			pObdelixList["ADXPNO"]="adxpno";
			pObdelixList["ADXROB"]="adxrob";
			pObdelixList["ADXSCA"]="adxsca";
			pObdelixList["ADXSEEK"]="adxseek";
			pObdelixList["ADXTCP"]="adxtcp";
			pObdelixList["ADXTCT"]="adxtct";
			pObdelixList["ADXTLK"]="adxtlk";
			pObdelixList["ADXTMS"]="adxtms";
			pObdelixList["ADXTRANS"]="adxtrans";
			pObdelixList["ADXTUC"]="adxtuc";
			pObdelixList["ADXTUL"]="adxtul";
			pObdelixList["ADXTUT"]="adxtut";
			pObdelixList["ADXTYP"]="adxtyp";
			pObdelixList["ADXUID"]="adxuid";
			pObdelixList["ADXUPREC"]="adxuprec";
			pObdelixList["ADXUSR"]="adxusr";
			pObdelixList["AFFZO"]="Affzo";
			pObdelixList["ANASQL"]="Anasql";
			// Operator words such as AND, OR and NOT sit in the same table as the other names,
			// with no separate marking, so a caller can tell them apart only by the returned
			// spelling.
			pObdelixList["AND"]="and";
			pObdelixList["ANP"]="anp";
			pObdelixList["AR2"]="ar2";
			pObdelixList["ARR"]="arr";
			pObdelixList["AS"]="As";
			pObdelixList["ASC"]="Asc";
			pObdelixList["ASCII"]="ascii";
			pObdelixList["ASH"]="ash";
			pObdelixList["ASIN"]="asin";
			pObdelixList["ASKUI"]="Askui";
			pObdelixList["ASSIGN"]="Assign";
			pObdelixList["AT"]="At";
			pObdelixList["ATAN"]="atan";
			pObdelixList["ATAN2"]="atan2";
			pObdelixList["ATH"]="ath";
			pObdelixList["AVG"]="avg";
			pObdelixList["AWEEK"]="aweek";
			pObdelixList["BLBFILE"]="Blbfile";
			pObdelixList["BLK"]="Blk";
			pObdelixList["BOXACT"]="Boxact";
			pObdelixList["BOXCLR"]="Boxclr";
			pObdelixList["BOXINP"]="Boxinp";
			pObdelixList["BREAK"]="Break";
			pObdelixList["BUTTON"]="Button";
			pObdelixList["BY"]="By";
			pObdelixList["CALL"]="Call";
			pObdelixList["CALLILOG"]="Callilog";
			pObdelixList["CALLMET"]="callmet";
			pObdelixList["CALLNEW"]="callnew";
			pObdelixList["CALLOCX"]="Callocx";
			pObdelixList["CALLSTOR"]="Callstor";
			pObdelixList["CALLUI"]="Callui";
			pObdelixList["CASE"]="Case";
			pObdelixList["CH"]="ch";
			pObdelixList["CHAIN"]="Chain";
			pObdelixList["CHAR"]="Char";
			pObdelixList["CHGFMT"]="Chgfmt";
			pObdelixList["CHGSTL"]="Chgstl";
			pObdelixList["CHGTBK"]="Chgtbk";
			pObdelixList["CHGTFD"]="Chgtfd";
			pObdelixList["CHGTZN"]="Chgtzn";
			pObdelixList["CHOOSE"]="Choose";
			pObdelixList["CHR$"]="chr$";
			pObdelixList["CLALEV"]="clalev";
			pObdelixList["CLANAM"]="clanam";
			pObdelixList["CLANBS"]="clanbs";
			pObdelixList["CLASIZ"]="clasiz";
			pObdelixList["CLAVAR"]="clavar";
			pObdelixList["CLBFILE"]="Clbfile";
			pObdelixList["CLOSE"]="Close";
			pObdelixList["CNP"]="cnp";
			pObdelixList["CODED"]="Coded";
			pObdelixList["COLUMNS"]="Columns";
			pObdelixList["COMMIT"]="Commit";
			pObdelixList["CONST"]="Const";
			pObdelixList["COP$"]="cop$";
			pObdelixList["COS"]="cos";
			pObdelixList["CTRANS"]="ctrans";
			pObdelixList["CURR"]="Curr";
			pObdelixList["CURRBOX"]="currbox";
			pObdelixList["CURRIND"]="currind";
			pObdelixList["CURRLEN"]="currlen";
			pObdelixList["DATE"]="Date";
			// DATE and DATE$ are separate keys with separate values, so "date" looks up as "Date"
			// and "date$" as "date$"; the trailing $ is part of the key.
			pObdelixList["DATE$"]="date$";
			pObdelixList["DATESYST"]="datesyst";
			pObdelixList["DAY"]="day";
			pObdelixList["DAY$"]="day$";
			pObdelixList["DAYN"]="dayn";
			pObdelixList["DBGAFF"]="Dbgaff";
			pObdelixList["DBGBOX"]="Dbgbox";
			pObdelixList["DBGLONG"]="dbglong";
			pObdelixList["DBGMODE"]="dbgmode";
			pObdelixList["DBGSTR"]="dbgstr";
			pObdelixList["DECIMAL"]="Decimal";
			pObdelixList["DEFAULT"]="Default";
			pObdelixList["DELA"]="Dela";
			pObdelixList["DELETE"]="Delete";
			pObdelixList["DESC"]="Desc";
			pObdelixList["DIM"]="dim";
			pObdelixList["DIR$"]="dir$";
			pObdelixList["DISABLE"]="Disable";
			pObdelixList["DISCOMBO"]="Discombo";
			pObdelixList["DISLBOX"]="Dislbox";
			pObdelixList["DISZO"]="Diszo";
			pObdelixList["DLGBOX"]="Dlgbox";
			pObdelixList["DOUBLE"]="Double";
			pObdelixList["DSPZO"]="Dspzo";
			pObdelixList["EDI"]="Edi";
			pObdelixList["EFFZO"]="Effzo";
			pObdelixList["ELSE"]="Else";
			pObdelixList["ELSIF"]="Elsif";
			pObdelixList["ENABLE"]="Enable";
			pObdelixList["END"]="End";
			pObdelixList["ENDBOX"]="Endbox";
			pObdelixList["ENDCASE"]="Endcase";
			pObdelixList["ENDIF"]="Endif";
			pObdelixList["ENDSTOR"]="Endstor";
			pObdelixList["ENTETE"]="entete";
			pObdelixList["ENVZO"]="Envzo";
			pObdelixList["EOMONTH"]="eomonth";
			pObdelixList["ERRBOX"]="Errbox";
			pObdelixList["ERRL"]="errl";
			pObdelixList["ERRM"]="errm";
			pObdelixList["ERRMES$"]="errmes$";
			pObdelixList["ERRN"]="errn";
			pObdelixList["ERRP"]="errp";
			pObdelixList["EVALUE"]="evalue";
			pObdelixList["EXECSQL"]="Execsql";
			pObdelixList["EXECWS"]="Execws";
			pObdelixList["EXP"]="exp";
			pObdelixList["EXTENDED"]="Extended";
			pObdelixList["EXTERN"]="Extern";
			pObdelixList["FAC"]="fac";
			pObdelixList["FIELD"]="Field";
			pObdelixList["FILCOM"]="filcom";
			pObdelixList["FILE"]="File";
			pObdelixList["FILEABRE"]="fileabre";
			pObdelixList["FILECLA"]="filecla";
			pObdelixList["FILELEV"]="filelev";
			pObdelixList["FILENAME"]="filename";
			pObdelixList["FILENUME"]="filenume";
			pObdelixList["FILETYP"]="filetyp";
			pObdelixList["FILINFO"]="filinfo";
			pObdelixList["FILLBOX"]="Fillbox";
			pObdelixList["FILPATH"]="filpath";
			pObdelixList["FILTER"]="Filter";
			pObdelixList["FIND"]="find";
			pObdelixList["FIRST"]="First";
			pObdelixList["FIX"]="fix";
			pObdelixList["FLOAT"]="Float";
			pObdelixList["FOLDER"]="Folder";
			pObdelixList["FOR"]="For";
			pObdelixList["FORMAT$"]="format$";
			pObdelixList["FORMULA"]="Formula";
			pObdelixList["FREEMEM"]="freemem";
			pObdelixList["FROM"]="From";
			pObdelixList["FSTAT"]="fstat";
			pObdelixList["FUNC"]="func";
			pObdelixList["FUNPROG"]="Funprog";
			pObdelixList["GDAT$"]="gdat$";
			pObdelixList["GETENV$"]="getenv$";
			pObdelixList["GETUI"]="Getui";
			pObdelixList["GETSEQ"]="Getseq";
			// Entries need not follow alphabetical order, as here where GETSEQ and GENASMX come
			// after GETUI, because lookups in the hash table do not depend on the order of
			// insertion.
			pObdelixList["GENASMX"]="Genasmx";
			pObdelixList["GENWS"]="Genws";
			pObdelixList["GLOBAL"]="Global";
			pObdelixList["GOSUB"]="Gosub";
			pObdelixList["GOTO"]="Goto";
			pObdelixList["GRAPH$"]="graph$";
			pObdelixList["GRIZO"]="Grizo";
			pObdelixList["HINT"]="Hint";
			pObdelixList["HLPBOX"]="Hlpbox";
			pObdelixList["IF"]="If";
			pObdelixList["IMAGE"]="Image";
			pObdelixList["INDCUM"]="indcum";
			pObdelixList["INDICE"]="indice";
			pObdelixList["INFBOX"]="Infbox";
			pObdelixList["INFIMG"]="Infimg";
			pObdelixList["INFTXT"]="Inftxt";
			pObdelixList["INPBOX"]="Inpbox";
			pObdelixList["INPMODE"]="inpmode";
			pObdelixList["INSA"]="Insa";
			pObdelixList["INSTR"]="instr";
			pObdelixList["INT"]="int";
			pObdelixList["INTEGER"]="Integer";
			pObdelixList["INTER"]="Inter";
			pObdelixList["INVFOL"]="Invfol";
			pObdelixList["IOMODE"]="Iomode";
			pObdelixList["KEY"]="Key";
			pObdelixList["KEYLEN"]="keylen";
			pObdelixList["KEYNAME"]="keyname";
			pObdelixList["KEYUNIQ"]="keyuniq";
			pObdelixList["KILL"]="Kill";
			pObdelixList["LAST"]="Last";
			pObdelixList["LEFT$"]="left$";
			pObdelixList["LEFTBOX"]="Leftbox";
			pObdelixList["LEN"]="len";
			pObdelixList["LIBELLE"]="Libelle";
			pObdelixList["LINK"]="Link";
			pObdelixList["LISTBOX"]="Listbox";
			pObdelixList["LISTIMP"]="Listimp";
			pObdelixList["LN"]="ln";
			pObdelixList["LOCAL"]="Local";
			pObdelixList["LOCK"]="Lock";
			pObdelixList["LOCKWAIT"]="lockwait";
			pObdelixList["LOG"]="log";
			pObdelixList["LOOK"]="Look";
			pObdelixList["MASK"]="Mask";
			pObdelixList["MASKABR"]="maskabr";
			pObdelixList["MASKCLA"]="maskcla";
			pObdelixList["MASKCOU"]="maskcou";
			pObdelixList["MASKLEV"]="masklev";
			pObdelixList["MASKNAM"]="masknam";
			pObdelixList["MASKNBF"]="masknbf";
			pObdelixList["MASKRK"]="maskrk";
			pObdelixList["MASKSIZ"]="masksiz";
			pObdelixList["MAX"]="max";
			pObdelixList["MAXMEM"]="maxmem";
			pObdelixList["MAXROWS"]="Maxrows";
			pObdelixList["MEN"]="Men";
			pObdelixList["MENCHOIX"]="menchoix";
			pObdelixList["MESBOX"]="Mesbox";
			pObdelixList["MESS"]="mess";
			pObdelixList["MESSNAME"]="messname";
			pObdelixList["MID$"]="mid$";
			pObdelixList["MIN"]="min";
			pObdelixList["MKSTAT"]="mkstat";
			pObdelixList["MOD"]="mod";
			pObdelixList["MONTH"]="month";
			pObdelixList["MONTH$"]="month$";
			pObdelixList["NAP"]="Nap";
			pObdelixList["NBIND"]="nbind";
			pObdelixList["NBRECORD"]="nbrecord";
			pObdelixList["NBRUSER"]="nbruser";
			pObdelixList["NBZON"]="nbzon";
			pObdelixList["NDAY"]="nday";
			pObdelixList["NDAY$"]="nday$";
			pObdelixList["NEXT"]="Next";
			pObdelixList["NOHINT"]="Nohint";
			pObdelixList["NOINTER"]="Nointer";
			pObdelixList["NOLIGN"]="nolign";
			// Digits are part of the key, so NOLIGN and NOLIGN1 are independent entries, and
			// ToUpper leaves the digit unchanged.
			pObdelixList["NOLIGN1"]="nolign1";
			pObdelixList["NOMAP"]="nomap";
			pObdelixList["NOT"]="not";
			pObdelixList["NUM$"]="num$";
			pObdelixList["NXT"]="Nxt";
			pObdelixList["ONERRGO"]="Onerrgo";
			pObdelixList["ONEVENT"]="Onevent";
			pObdelixList["ONINTGO"]="Onintgo";
			pObdelixList["ONKEY"]="Onkey";
			pObdelixList["OPENI"]="Openi";
			pObdelixList["OPENIO"]="Openio";
			pObdelixList["OPENO"]="Openo";
			pObdelixList["OR"]="or";
			pObdelixList["ORDER"]="Order";
			pObdelixList["OPSOCK"]="Opsock";
			pObdelixList["PARSE"]="parse";
			pObdelixList["PASSWORD"]="password";
			pObdelixList["PAT"]="pat";
			pObdelixList["PCOLOR"]="pcolor";
			pObdelixList["PI"]="pi";
			pObdelixList["PICK"]="Pick";
			pObdelixList["PICKBOX"]="Pickbox";
			pObdelixList["PIKLTB"]="Pikltb";
			pObdelixList["POKLTB"]="Pokltb";
			pObdelixList["PMT"]="Pmt";
			pObdelixList["PRD"]="prd";
			pObdelixList["PREV"]="Prev";
			pObdelixList["PROGCAN"]="progcan";
			pObdelixList["PROGLDD"]="progldd";
			pObdelixList["PROGSIZ"]="progsiz";
			pObdelixList["PROGUSD"]="progusd";
			pObdelixList["PUTSEQ"]="Putseq";
			pObdelixList["QSTBOX"]="Qstbox";
			pObdelixList["RAZ"]="Raz";
			pObdelixList["RDSEQ"]="Rdseq";
			pObdelixList["READ"]="Read";
			pObdelixList["READLOCK"]="Readlock";
			pObdelixList["REB"]="Reb";
			pObdelixList["RECKEY"]="reckey";
			pObdelixList["REPEAT"]="Repeat";
			pObdelixList["REPORT"]="Report";
			pObdelixList["RESUME"]="Resume";
			pObdelixList["RETURN"]="Return";
			pObdelixList["REWRITE"]="Rewrite";
			pObdelixList["RIGHT$"]="right$";
			pObdelixList["RND"]="rnd";
			pObdelixList["ROLLBACK"]="Rollback";
			pObdelixList["ROWCOUNT"]="rowcount";
			pObdelixList["RUN"]="Run";
			pObdelixList["SADMEM"]="sadmem";
			pObdelixList["SAIZO"]="Saizo";
			pObdelixList["SCHAR"]="Schar";
			pObdelixList["SEEK"]="Seek";
			pObdelixList["SEG$"]="seg$";
			pObdelixList["SELBOX"]="Selbox";
			pObdelixList["SELDEST"]="Seldest";
			pObdelixList["SELIMP"]="Selimp";
			pObdelixList["SEND"]="Send";
			pObdelixList["SETCOD"]="Setcod";
			pObdelixList["SETFCT"]="Setfct";
			pObdelixList["SETGUS"]="Setgus";
			pObdelixList["SETLBOX"]="Setlbox";
			pObdelixList["SETLOB"]="Setlob";
			pObdelixList["SETMDU"]="Setmdu";
			pObdelixList["SETMODE"]="Setmode";
			pObdelixList["SETMOK"]="Setmok";
			pObdelixList["SGN"]="sgn";
			pObdelixList["SH"]="sh";
			pObdelixList["SHORTINT"]="Shortint";
			pObdelixList["SIGMA"]="sigma";
			pObdelixList["SIN"]="sin";
			pObdelixList["SIZED"]="Sized";
			pObdelixList["SLEEP"]="Sleep";
			pObdelixList["SORTA"]="Sorta";
			pObdelixList["SPACE$"]="space$";
			pObdelixList["SQL"]="Sql";
			pObdelixList["SQR"]="sqr";
			pObdelixList["STABILITY"]="Stability";
			pObdelixList["STARTING"]="Starting";
			// STAT1 has no plain STAT entry beside it, so "stat" returns null while "stat1"
			// returns "stat1".
			pObdelixList["STAT1"]="stat1";
			pObdelixList["STATUS"]="status";
			pObdelixList["STEP"]="Step";
			pObdelixList["STORPRO"]="Storpro";
			pObdelixList["STRING$"]="string$";
			pObdelixList["SUBPROG"]="Subprog";
			pObdelixList["SUM"]="sum";
			pObdelixList["SYSTEM"]="System";
			pObdelixList["TAB$"]="tab$";
			pObdelixList["TAIREC"]="tairec";
			pObdelixList["TAN"]="tan";
			pObdelixList["TH"]="th";
			pObdelixList["THEN"]="Then";
			pObdelixList["TIME"]="time";
			pObdelixList["TIME$"]="time$";
			pObdelixList["TIMEVAL"]="Timeval";
			pObdelixList["TITCOL"]="Titcol";
			pObdelixList["TITLED"]="Titled";
			pObdelixList["TITRE"]="titre";
			pObdelixList["TO"]="To";
			pObdelixList["TOLOWER"]="tolower";
			pObdelixList["TOUPPER"]="toupper";
			pObdelixList["TRANSMASK"]="Transmask";
			pObdelixList["TRBEGIN"]="Trbegin";
			pObdelixList["TREEBOX"]="Treebox";
			pObdelixList["TRTCOU"]="trtcou";
			pObdelixList["TYPE"]="type";
			pObdelixList["UNI"]="uni";
			pObdelixList["UNIQID"]="uniqid";
			pObdelixList["UNLOCK"]="Unlock";
			pObdelixList["UNTIL"]="Until";
			pObdelixList["UPDATE"]="Update";
			pObdelixList["USING"]="Using";
			pObdelixList["VAL"]="val";
			pObdelixList["VALUE"]="Value";
			pObdelixList["VAR"]="var";
			pObdelixList["VARIABLE"]="Variable";
			pObdelixList["VARINIT"]="varinit";
			pObdelixList["VARMODE"]="varmode";
			pObdelixList["VBCALL"]="Vbcall";
			pObdelixList["VER$"]="ver$";
			pObdelixList["VIREBLC"]="vireblc";
			pObdelixList["WEEK"]="week";
			pObdelixList["WEND"]="Wend";
			pObdelixList["WHEN"]="When";
			pObdelixList["WHERE"]="Where";
			pObdelixList["WHILE"]="While";
			pObdelixList["WITH"]="With";
			pObdelixList["WRITE"]="Write";
			pObdelixList["WRNBOX"]="Wrnbox";
			pObdelixList["WRSEQ"]="Wrseq";
			pObdelixList["XOR"]="xor";
			pObdelixList["YEAR"]="year";
			pObdelixList["ZC"]="zc";
			pObdelixList["ZONCOU"]="zoncou";
			pObdelixList["ZONSOR"]="zonsor";
			// This is the last entry. Once the static constructor returns, the table holds every
			// entry above, and later calls only read it. A new keyword is added as one more line
			// with an upper-case key.
			pObdelixList["ZONSUI"]="zonsui";
		}
	}
}
