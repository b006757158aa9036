/*
 * Puts a random quote on this object's TextMesh each time SetRandomText is called.
 */
using UnityEngine;

public class BetwenDeaths : MonoBehaviour {

	private TextMesh txt;
	/// <summary>
	/// The quote pool. Most entries are the quote text followed by three line breaks and an
	/// attribution, so the source shows a few lines below the quote. An entry can be added or
	/// removed without other changes, because the index range comes from quotes.Length.
	/// </summary>
	private string [] quotes = new string[] 	
	{"Jak ja was kurwy nienawidzę i jak ja wami kurwy gardzę\n\n\n" +
		"Paweł Kukiz - Wirus SLD", 

		"A na drzewach zamiast liści będą wisieć komuniści", 

		"Mam nadzieję, że będę miał za co żreć i żyć dalej\n\n\nRurkowiec",

		"My Bonnie Lies over the Ocean\n\n\nAutor nieznany",

		"Naczelną zasadą polityki finansowej mojego rządu będzie stopniowe obniżanie podatków i innych danin publicznych"+
		"\n\n\nDonald Tusk",

		"Jesteśmy socjalistami, jesteśmy wrogami obecnego systemu kapitalistycznego\n\n\nAdolf Hitler",

		"Ale czy marihuana jest z konopi? Chyba nie...\n\n\nJarosław Kaczyński",

		"O Korwinie Mikke: To jest neofaszysta - Janusz Palikot",

		"Dd\n\n\nLech Wałęsa",

		"Naturalną dla mordercy jest śmierć na szubienicy."+
		"\n\n\nJanusz Korwin Mikke",

		"Różnica między Polską a Stanami polega jednak na tym, że oni swoich Czerwonych przechowują w rezerwatach – a my w parlamentach…" +
		"\n\n\nJanusz Korwin Mikke",

		"Kiedyś jedzono szczaw i wszyscy byli najedzeni." +
		"\n\n\nStefan Niesiołowski",

		"Popieram idee lewicowe, jestem za równością, ale bynajmniej nie chcę jej podlegać."+
		"\n\n\nJerzy Urban",

		"Skok z szóstego piętra jest z całą pewnością bardziej szkodliwy niż zażywanie heroiny, aczkolwiek nie zakazujemy budowy szóstych pięter." +
		"\n\n\nJanusz Korwin Mikke",

		"Bo nie o to chodzi by zmieniać świnię przy korycie, tylko koryto im zabrać." +
		"\n\n\nJanusz Korwin Mikke",

		"Problem w Polsce polega na tym, że system edukacyjny dowartościowuje ludzi kreatywnych, przedsiębiorczych i sprytnych." +
		"\n\n\nPiotr Szumlewicz",

		"Żyjemy w demokratycznym państwie, w którym to my powinniśmy decydować, kto ile ma zarabiać, a nie bezosobowy rynek." +
		"\n\n\nPiotr Szumlewicz",

		"Żeby istniał wolny rynek, to muszą być bardzo surowe regulacje." +
		"\n\n\nPiotr Szumlewicz",

		"Socjalistyczne rządy zawsze robią bałagan w finansach. Zawsze wydają cudze pieniądze. To dla nich charakterystyczne." +
		"\n\n\nMargaret Thatcher",

		"Nie chcemy takiego społeczeństwa, w którym państwo odpowiada za wszystko, a nikt nie odpowiada za państwo." +
		"\n\n\nMargaret Thatcher",

		"Nie ma czegoś takiego jak publiczne pieniądze. Jeśli rząd mówi, że komuś coś da, to znaczy, że zabierze tobie, bo rząd nie ma żadnych własnych pieniędzy." +
		"\n\n\nMargaret Thatcher",

		"Powołanie do życia Unii Europejskiej było największą głupotą naszych czasów." +
		"\n\n\nMargaret Thatcher",

		"UE jest skazana na niepowodzenie, gdyż jest czymś szalonym, utopijnym projektem, pomnikiem pychy lewicowych intelektualistów." +
		"\n\n\nMargaret Thatcher",

		"(...)Będziemy uważali, że wszystko jest super, bo zrobiliśmy laskę Amerykanom. Frajerzy." +
		"\n\n\nRadosław Sikorski",

		"Państwo polskie istnieje teoretycznie." +
		"\n\n\nBartłomiej Sienkiewicz",

		"Polskie Inwestycje Rozwojowe są, niestety, jak to się górnolotnie nazywa i bardzo eufemistycznie… Ich po prostu nie ma. To chuj, dupa i kamieni kupa." +
		"\n\n\nMarek Belka",

		"Jednoczymy się w imieniu całej Polski z narodem Japonii w bulu i w nadzieji na pokonanie skutków katastrofy" +
		"\n\n\nBronisław Komorowski\n(pisownia oryginalna)"};


	// Use this for initialization
	void Start () {
		txt = GetComponent<TextMesh>();
	}
	
	public void SetRandomText()
	{
        // Random.Range with int arguments excludes the upper bound, so with the 27 entries here,
        // range runs from 0 to 26 and every quote can appear.
        int range = Random.Range(0, quotes.Length);
        // SetRandomText can be called before Start has cached the TextMesh, so the component is
        // fetched here as well.
        if(txt == null)
        {
            txt = GetComponent<TextMesh>();
        }
        txt.text = quotes[range];
	}
}
