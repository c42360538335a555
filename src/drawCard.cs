/*
 * Runs the turn-based card draw for a map-painting game. Start picks a leader-name pool based on
 * the active scene's name. Each Draw adds one to the turn counter, rolls a card from 1 to 14 and
 * turns it into an action on the shared mouseBrush: expanding, founding a nation, splitting,
 * uniting or replacing a leader. For cards 10–12, Draw sets cardNum, isSplitting and
 * brush.splitNation and opens the naming popup, and NewNation then reads those values. NewNation
 * appends one entry to each of TilemapManager's per-nation lists and sets isCreated. ReDraw
 * replays the current card without rolling again, and Update keeps the turn and prompt text in
 * sync every frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class drawCard : MonoBehaviour
{

    /// <summary>
    /// Shared painting controller. This class reads nationSelected and writes colorPower,
    /// selectedNation, selectedOrigin, splitNation and pickedLeader on it, and starts its
    /// coroutines for painting, splitting and inspecting.
    /// </summary>
    public mouseBrush brush;

    //card number/ what card is drawn
    public int cardNum;

    //card text
    public Text cardText;

    //when true, draw 1 card for 1 turn
    public bool nextTurn;

    /// <summary>
    /// NewNation stores the text of this field as the new kingdom's name, and also as its origin
    /// name when the nation is not a split.
    /// </summary>
    public InputField inputName;

    //new nation input popup
    public GameObject NewNationInput;

    /// <summary>
    /// NewNation takes the new nation's colour from currColor, so the picker must hold the chosen
    /// colour before NewNation runs.
    /// </summary>
    public colorPicker colPic;

    //object referenced for maps
    public TilemapManager tileMap;

    //if splitting is true, then split
    public bool isSplitting;

    //if uniting is true, then draw unite card
    public bool isUniting;

    //count how many tiles are in a nation
    public int tileCount;

    //turn counter and its text
    public int turnCount;
    /// <summary>
    /// Rewritten every frame by Update from turnCount, so assigning its text anywhere else has no
    /// lasting effect.
    /// </summary>
    public Text turnText;

    /// <summary>
    /// False from the moment card 10, 11 or 12 is drawn until NewNation finishes. While it is true,
    /// Update hides the naming popup every frame, and ReDraw skips the popup and goes straight back
    /// to painting.
    /// </summary>
    public bool isCreated;

    /// <summary>
    /// Draw resets this to false on every draw. When it is true, ReDraw hides the unite button
    /// instead of showing it.
    /// </summary>
    public bool hasUnited;

    /// <summary>
    /// Pool of names for new and replacement leaders. Start replaces it when the scene name matches
    /// one of the handled maps. Otherwise it keeps whatever value it had before Start, and Draw and
    /// NewNation index into it at random.
    /// </summary>
    public List<string> leaderName;

    /// <summary>
    /// Holds the active scene's name, captured once in Start. It is used only to choose the
    /// leader-name pool.
    /// </summary>
    public string map;

    /// <summary>
    /// Five traits, so each has a 1 in 5 chance whenever NewNation or a new-leader card picks one.
    /// </summary>
    public List<string> leaderTrait = new List<string>
    {
        "Conqueror",
        "Expansionist",
        "Isolationist",
        "Peaceful",
        "Average"
    };

    /// <summary>
    /// Random.Range over these four entries gives each index a 1 in 4 chance. Flatlander appears
    /// twice, so it comes up half the time, while Mountaineer and Hill Dweller each come up a
    /// quarter of the time.
    /// </summary>
    public List<string> terrainTrait = new List<string>
    {
        "Mountaineer",
        "Hill Dweller",
        "Flatlander",
        "Flatlander"
    };


    // Start is called before the first frame update
    void Start()
    {
        // Read once at startup. Changing scenes reloads this component, so the pool always matches
        // the scene it was started in.
        map = SceneManager.GetActiveScene().name;

        // Each map check is a separate exact, case-sensitive string comparison. A scene whose name
        // differs even in spacing or capitals matches none of them and leaves leaderName
        // untouched.
        if (map == "British Isles")
        {
            // A fresh list replaces any names assigned before Start, so only this scene's names
            // can be drawn. This list holds 60 names, giving each a 1 in 60 chance.
            leaderName = new List<string>();
            leaderName.Add("John");
            leaderName.Add("Charles");
            leaderName.Add("Louis");
            leaderName.Add("Boudicca");
            leaderName.Add("Elizabeth");
            leaderName.Add("Duncan");
            leaderName.Add("Robert");
            leaderName.Add("Henry");
            leaderName.Add("Edward");
            leaderName.Add("George");
            leaderName.Add("William");
            leaderName.Add("Richard");
            leaderName.Add("James");
            leaderName.Add("Harold");
            leaderName.Add("Mary");
            leaderName.Add("Anne");
            leaderName.Add("Victoria");
            leaderName.Add("Matilda");
            leaderName.Add("Alexander");
            leaderName.Add("David");
            leaderName.Add("Malcolm");
            leaderName.Add("Kenneth");
            leaderName.Add("Constantine");
            leaderName.Add("Margaret");
            leaderName.Add("Brian");
            leaderName.Add("Niall");
            leaderName.Add("Conor");
            leaderName.Add("Rory");
            leaderName.Add("Hugh");
            leaderName.Add("Rhiannon");
            leaderName.Add("Deirdre");
            leaderName.Add("Morgan");
            leaderName.Add("Maeve");
            leaderName.Add("Isolde");
            leaderName.Add("Owain");
            leaderName.Add("Llywelyn");
            leaderName.Add("Griffith");
            leaderName.Add("Howell");
            leaderName.Add("Elinor");
            leaderName.Add("Branwen");
            leaderName.Add("Eva");
            leaderName.Add("Philip");
            leaderName.Add("Francis");
            leaderName.Add("Jean");
            leaderName.Add("Clovis");
            leaderName.Add("Catherine");
            leaderName.Add("Marie");
            leaderName.Add("Isabelle");
            leaderName.Add("Isabella");
            leaderName.Add("Joan");
            leaderName.Add("Eleanor");
            leaderName.Add("Adelaide");
            leaderName.Add("Louise");
            leaderName.Add("Frederick");
            leaderName.Add("Jan");
            leaderName.Add("Albert");
            leaderName.Add("Theodore");
            leaderName.Add("Juliana");
            leaderName.Add("Emma");
            leaderName.Add("Anna");
        }
        // Only one of these map checks can be true for a given scene, because map is compared
        // against a different literal each time.
        if (map == "Middle East")
        {
            // This pool holds 145 entries. Abdallah is added twice, so it is drawn with a 2 in 145
            // chance while every other name has 1 in 145.
            leaderName = new List<string>();
            leaderName.Add("Narmer");
            leaderName.Add("Djoser");
            leaderName.Add("Sneferu");
            leaderName.Add("Khufu");
            leaderName.Add("Hatshepsut");
            leaderName.Add("Thutmose");
            leaderName.Add("Akhenaten");
            leaderName.Add("Tutankhamun");
            leaderName.Add("Ramesses");
            leaderName.Add("Cleopatra");
            leaderName.Add("Ahmad");
            leaderName.Add("Muizz");
            leaderName.Add("Salah");
            leaderName.Add("Kamil");
            leaderName.Add("Baybars");
            leaderName.Add("Qalawun");
            leaderName.Add("Barquq");
            leaderName.Add("Tulun");
            leaderName.Add("Shajar");
            leaderName.Add("Hakim");
            leaderName.Add("Piye");
            leaderName.Add("Taharqa");
            leaderName.Add("Shabaka");
            leaderName.Add("Kashta");
            leaderName.Add("Tanutamani");
            leaderName.Add("Kandake");
            leaderName.Add("Aspelta");
            leaderName.Add("Nasta");
            leaderName.Add("Amanishakheto");
            leaderName.Add("Ergomor");
            leaderName.Add("David");
            leaderName.Add("Sulayman");
            leaderName.Add("Badr");
            leaderName.Add("Abdallah");
            leaderName.Add("Zayn");
            leaderName.Add("Ali");
            leaderName.Add("Hassan");
            leaderName.Add("Muhammad");
            leaderName.Add("Sa'ad");
            leaderName.Add("Ibrahim");
            leaderName.Add("Menelik");
            leaderName.Add("Ezana");
            leaderName.Add("Makeda");
            leaderName.Add("Kaleb");
            leaderName.Add("Saba");
            leaderName.Add("Azeb");
            leaderName.Add("Gideon");
            leaderName.Add("Zara");
            leaderName.Add("Haile");
            leaderName.Add("Tewodros");
            leaderName.Add("Solomon");
            leaderName.Add("Fasil");
            leaderName.Add("Biren");
            leaderName.Add("Welde");
            leaderName.Add("Kebede");
            leaderName.Add("Tesfaye");
            leaderName.Add("Aba");
            leaderName.Add("Arraweelo");
            leaderName.Add("Ismail");
            leaderName.Add("Ahmed");
            leaderName.Add("Omar");
            leaderName.Add("Musa");
            leaderName.Add("Abdirahman");
            leaderName.Add("Mohammed");
            leaderName.Add("Farah");
            leaderName.Add("Said");
            leaderName.Add("Bashir");
            leaderName.Add("Jama");
            leaderName.Add("Nur");
            leaderName.Add("Abdallah");
            leaderName.Add("Qatab");
            leaderName.Add("Amr");
            leaderName.Add("Ma'ad");
            leaderName.Add("Harith");
            leaderName.Add("Shammar");
            leaderName.Add("Hussein");
            leaderName.Add("Khalid");
            leaderName.Add("Samar");
            leaderName.Add("Zayd");
            leaderName.Add("Harun");
            leaderName.Add("Umar");
            leaderName.Add("Yusuf");
            leaderName.Add("Suleiman");
            leaderName.Add("Rashid");
            leaderName.Add("Midas");
            leaderName.Add("Croesus");
            leaderName.Add("Alyattes");
            leaderName.Add("Gordias");
            leaderName.Add("Heracles");
            leaderName.Add("Lydus");
            leaderName.Add("Mithridates");
            leaderName.Add("Artaxerxes");
            leaderName.Add("Ariarathes");
            leaderName.Add("Sardanapalus");
            leaderName.Add("Selim");
            leaderName.Add("Osman");
            leaderName.Add("Mehmed");
            leaderName.Add("Bayezid");
            leaderName.Add("Ahmet");
            leaderName.Add("Murad");
            leaderName.Add("Mustafa");
            leaderName.Add("Korkut");
            leaderName.Add("Alexander");
            leaderName.Add("Pericles");
            leaderName.Add("Leonidas");
            leaderName.Add("Philip");
            leaderName.Add("Ptolemy");
            leaderName.Add("Darius");
            leaderName.Add("Cyrus");
            leaderName.Add("Themistocles");
            leaderName.Add("Aristotle");
            leaderName.Add("Agesilaus");
            leaderName.Add("Constantine");
            leaderName.Add("Justinian");
            leaderName.Add("Alexios");
            leaderName.Add("Leo");
            leaderName.Add("Michael");
            leaderName.Add("Niketas");
            leaderName.Add("Theodore");
            leaderName.Add("Theodora");
            leaderName.Add("Xerxes");
            leaderName.Add("Cambyses");
            leaderName.Add("Bardia");
            leaderName.Add("Atossa");
            leaderName.Add("Rostam");
            leaderName.Add("Sassan");
            leaderName.Add("Shapur");
            leaderName.Add("Khosrow");
            leaderName.Add("Nader");
            leaderName.Add("Abbas");
            leaderName.Add("Sargon");
            leaderName.Add("Hammurabi");
            leaderName.Add("Nebuchadnezzar");
            leaderName.Add("Ashurbanipal");
            leaderName.Add("Belshazzar");
            leaderName.Add("Pharnavaz");
            leaderName.Add("Ashot");
            leaderName.Add("Bakar");
            leaderName.Add("Gorib");
            leaderName.Add("George");
            leaderName.Add("Dimitri");
            leaderName.Add("Leon");
            leaderName.Add("Tamar");
            leaderName.Add("Timur");
            leaderName.Add("Nasir");
        }
        // Pool for the scene named Asia.
        if (map == "Asia")
        {
            // This pool holds 232 entries. Rama, Dewa, Alauddin and Lakandula each appear twice,
            // which doubles their odds to 2 in 232.
            leaderName = new List<string>();
            leaderName.Add("Jimmu");
            leaderName.Add("Keiko");
            leaderName.Add("Suinin");
            leaderName.Add("Yūryaku");
            leaderName.Add("Seimu");
            leaderName.Add("Kōrei");
            leaderName.Add("Chūai");
            leaderName.Add("Ojin");
            leaderName.Add("Kōtoku");
            leaderName.Add("Tenji");
            leaderName.Add("Yoritomo");
            leaderName.Add("Kiyomori");
            leaderName.Add("Minamoto");
            leaderName.Add("Munenori");
            leaderName.Add("Nobunaga");
            leaderName.Add("Hideyoshi");
            leaderName.Add("Ieyasu");
            leaderName.Add("Takamatsu");
            leaderName.Add("Takeda");
            leaderName.Add("Uesugi");
            leaderName.Add("Gwanggaeto");
            leaderName.Add("Taejo");
            leaderName.Add("Mu");
            leaderName.Add("Onjo");
            leaderName.Add("Sejong");
            leaderName.Add("Jinshi");
            leaderName.Add("Beopheung");
            leaderName.Add("Gyeongmun");
            leaderName.Add("Hae");
            leaderName.Add("Bojang");
            leaderName.Add("Yeongjo");
            leaderName.Add("Jeongjio");
            leaderName.Add("Gojon");
            leaderName.Add("Myeongjong");
            leaderName.Add("Injo");
            leaderName.Add("Sunjong");
            leaderName.Add("Wang");
            leaderName.Add("Sejo");
            leaderName.Add("Yao");
            leaderName.Add("Shun");
            leaderName.Add("Zhuanxu");
            leaderName.Add("Huangdi");
            leaderName.Add("Yu");
            leaderName.Add("Tang");
            leaderName.Add("Wu");
            leaderName.Add("Ji");
            leaderName.Add("Fuxi");
            leaderName.Add("Shao");
            leaderName.Add("Liu");
            leaderName.Add("Taizong");
            leaderName.Add("Xuanzong");
            leaderName.Add("Zhao");
            leaderName.Add("Qianlong");
            leaderName.Add("Xian");
            leaderName.Add("Yongle");
            leaderName.Add("Shunzhi");
            leaderName.Add("Hongwu");
            leaderName.Add("Bodonchar");
            leaderName.Add("Kublai");
            leaderName.Add("Jebe");
            leaderName.Add("Subutai");
            leaderName.Add("Toghrul");
            leaderName.Add("Jin");
            leaderName.Add("Sikhikh");
            leaderName.Add("Batu");
            leaderName.Add("Khutulun");
            leaderName.Add("Yesügei");
            leaderName.Add("Temüjin");
            leaderName.Add("Ogedai");
            leaderName.Add("Tolui");
            leaderName.Add("Börte");
            leaderName.Add("Möngke");
            leaderName.Add("Shiremun");
            leaderName.Add("Songtsen");
            leaderName.Add("Trisong");
            leaderName.Add("Meng");
            leaderName.Add("Lha");
            leaderName.Add("Nyatri");
            leaderName.Add("Btsan");
            leaderName.Add("Jigme");
            leaderName.Add("Lungtok");
            leaderName.Add("Srong");
            leaderName.Add("Wangchuk");
            leaderName.Add("Ralpachen");
            leaderName.Add("Yeshe");
            leaderName.Add("Langdarma");
            leaderName.Add("Tengyud");
            leaderName.Add("Chos");
            leaderName.Add("Tenzin");
            leaderName.Add("Shen");
            leaderName.Add("Kesar");
            leaderName.Add("Palgyi");
            leaderName.Add("Anawrahta");
            leaderName.Add("Pyinbya");
            leaderName.Add("Kyansittha");
            leaderName.Add("Thihathu");
            leaderName.Add("Uzana");
            leaderName.Add("Chandrapuri");
            leaderName.Add("Sithu");
            leaderName.Add("Ratanapala");
            leaderName.Add("Suvannabhumi");
            leaderName.Add("Bayinnaung");
            leaderName.Add("Mindon");
            leaderName.Add("Minkhaung");
            leaderName.Add("Narathihapate");
            leaderName.Add("Sawlat");
            leaderName.Add("Dhammazedi");
            leaderName.Add("Nanda");
            leaderName.Add("Alompra");
            leaderName.Add("Theinbyu");
            leaderName.Add("Zeya");
            leaderName.Add("Uthong");
            leaderName.Add("Ramkhamhaeng");
            leaderName.Add("Jayavarman");
            leaderName.Add("Mahathammaracha");
            leaderName.Add("Chakrapat");
            leaderName.Add("Bhava");
            leaderName.Add("Vijayabahu");
            leaderName.Add("Suryavarman");
            leaderName.Add("Isanavarman");
            leaderName.Add("Narai");
            leaderName.Add("Rama");
            leaderName.Add("Naresuan");
            leaderName.Add("Borommatrailokkanat");
            leaderName.Add("Sanphet");
            leaderName.Add("Taksin");
            leaderName.Add("Rama");
            leaderName.Add("Chakkraphat");
            leaderName.Add("Udayadityavarman");
            leaderName.Add("Bhavavarman");
            leaderName.Add("Yasovarman");
            leaderName.Add("Indravarman");
            leaderName.Add("Siddhārtha");
            leaderName.Add("Rajendravarman");
            leaderName.Add("Harivarman");
            leaderName.Add("Norodom");
            leaderName.Add("Sisowath");
            leaderName.Add("Sothear");
            leaderName.Add("Sovan");
            leaderName.Add("Trung");
            leaderName.Add("Lạc");
            leaderName.Add("Hùng");
            leaderName.Add("Mã");
            leaderName.Add("Lý");
            leaderName.Add("Đinh");
            leaderName.Add("Ngô");
            leaderName.Add("Tô");
            leaderName.Add("Vũ");
            leaderName.Add("Hà");
            leaderName.Add("Nguyễn");
            leaderName.Add("Trần");
            leaderName.Add("Lê");
            leaderName.Add("Thiệu");
            leaderName.Add("Phan");
            leaderName.Add("Văn");
            leaderName.Add("Bảo");
            leaderName.Add("Sackarin");
            leaderName.Add("Oudom");
            leaderName.Add("Vientiane");
            leaderName.Add("Xaysetha");
            leaderName.Add("Chao");
            leaderName.Add("Khoun");
            leaderName.Add("Sao");
            leaderName.Add("Sipsong");
            leaderName.Add("Setthathirath");
            leaderName.Add("Oudomxay");
            leaderName.Add("Sethathirath");
            leaderName.Add("Nakhone");
            leaderName.Add("Khamsouk");
            leaderName.Add("Sangkhathai");
            leaderName.Add("Somxay");
            leaderName.Add("Raja");
            leaderName.Add("Parameswara");
            leaderName.Add("Mahmud");
            leaderName.Add("Ali");
            leaderName.Add("Abu");
            leaderName.Add("Dewa");
            leaderName.Add("Iskandar");
            leaderName.Add("Maharaja");
            leaderName.Add("Hassan");
            leaderName.Add("Zainal");
            leaderName.Add("Shah");
            leaderName.Add("Alauddin");
            leaderName.Add("Ahmad");
            leaderName.Add("Abdullah");
            leaderName.Add("Sulaiman");
            leaderName.Add("Abdurrahman");
            leaderName.Add("Muhammad");
            leaderName.Add("Mansur");
            leaderName.Add("Rizal");
            leaderName.Add("Raden");
            leaderName.Add("Brahma");
            leaderName.Add("Diponegoro");
            leaderName.Add("Majapahit");
            leaderName.Add("Sriwijaya");
            leaderName.Add("Sunda");
            leaderName.Add("Samudra");
            leaderName.Add("Dewa");
            leaderName.Add("Gajah");
            leaderName.Add("Adityawarman");
            leaderName.Add("Agung");
            leaderName.Add("Alauddin");
            leaderName.Add("Banten");
            leaderName.Add("Pangeran");
            leaderName.Add("Hasanuddin");
            leaderName.Add("Ibrahim");
            leaderName.Add("Bali");
            leaderName.Add("Datu");
            leaderName.Add("Lakan");
            leaderName.Add("Mangubat");
            leaderName.Add("Kalantiaw");
            leaderName.Add("Bayani");
            leaderName.Add("Bantugan");
            leaderName.Add("Lakandula");
            leaderName.Add("Aguinaldo");
            leaderName.Add("Kudarat");
            leaderName.Add("Soliman");
            leaderName.Add("Lapulapu");
            leaderName.Add("Bolkiah");
            leaderName.Add("Matanda");
            leaderName.Add("Tumatang");
            leaderName.Add("Aji");
            leaderName.Add("Lakandula");
            leaderName.Add("Arua");
            leaderName.Add("Bena");
            leaderName.Add("Ebia");
            leaderName.Add("Kila");
            leaderName.Add("Noga");
            leaderName.Add("Rara");
            leaderName.Add("Soso");
            leaderName.Add("Tangi");
            leaderName.Add("Wasi");
        }
        // Pool for the scene named Mediterranean, the largest of the five.
        if (map == "Mediterranean")
        {
            // This pool holds 322 entries. Several names, such as Pedro, Fernando, Sancho,
            // Vladimir and Suleiman, appear more than once, and each copy adds another 1 in 322 to
            // that name's chance.
            leaderName = new List<string>();
            leaderName.Add("Romulus");
            leaderName.Add("Numa");
            leaderName.Add("Tullus");
            leaderName.Add("Ancus");
            leaderName.Add("Tarquinius");
            leaderName.Add("Servius");
            leaderName.Add("Appius");
            leaderName.Add("Scipio");
            leaderName.Add("Cato");
            leaderName.Add("Cornelius");
            leaderName.Add("Julius");
            leaderName.Add("Augustus");
            leaderName.Add("Giovanni");
            leaderName.Add("Francesco");
            leaderName.Add("Matteo");
            leaderName.Add("Pietro");
            leaderName.Add("Lorenzo");
            leaderName.Add("Federico");
            leaderName.Add("Luigi");
            leaderName.Add("Carlo");
            leaderName.Add("Ruggero");
            leaderName.Add("Alfonso");
            leaderName.Add("Ambiorix");
            leaderName.Add("Vercingetorix");
            leaderName.Add("Diviciacus");
            leaderName.Add("Lugotorix");
            leaderName.Add("Orgetorix");
            leaderName.Add("Brennus");
            leaderName.Add("Dumnorix");
            leaderName.Add("Epasnactus");
            leaderName.Add("Segovax");
            leaderName.Add("Commius");
            leaderName.Add("Pepin");
            leaderName.Add("Charles");
            leaderName.Add("Louis");
            leaderName.Add("Clovis");
            leaderName.Add("Dagobert");
            leaderName.Add("Hugh");
            leaderName.Add("Philip");
            leaderName.Add("Robert");
            leaderName.Add("Geoffrey");
            leaderName.Add("Godfrey");
            leaderName.Add("Viriathus");
            leaderName.Add("Indibilis");
            leaderName.Add("Mandonio");
            leaderName.Add("Lusitanus");
            leaderName.Add("Argantonius");
            leaderName.Add("Tautalus");
            leaderName.Add("Celtiberus");
            leaderName.Add("Himilco");
            leaderName.Add("Bostar");
            leaderName.Add("Asdrubal");
            leaderName.Add("Fernando");
            leaderName.Add("Alfonso");
            leaderName.Add("Sancho");
            leaderName.Add("Ramiro");
            leaderName.Add("Rodrigo");
            leaderName.Add("Garcia");
            leaderName.Add("Pedro");
            leaderName.Add("Jaime");
            leaderName.Add("Enrique");
            leaderName.Add("Berenguer");
            leaderName.Add("Isabella");
            leaderName.Add("Viriato");
            leaderName.Add("Caros");
            leaderName.Add("Lusio");
            leaderName.Add("Ambonus");
            leaderName.Add("Cassius");
            leaderName.Add("Balcus");
            leaderName.Add("Aulicus");
            leaderName.Add("Conimbrus");
            leaderName.Add("Turdulus");
            leaderName.Add("Bracarus");
            leaderName.Add("Afonso");
            leaderName.Add("Sancho");
            leaderName.Add("Henrique");
            leaderName.Add("João");
            leaderName.Add("Pedro");
            leaderName.Add("Fernando");
            leaderName.Add("Dinis");
            leaderName.Add("Manuel");
            leaderName.Add("Antão");
            leaderName.Add("Teodósio");
            leaderName.Add("Juba");
            leaderName.Add("Bocchus");
            leaderName.Add("Micipsa");
            leaderName.Add("Masinissa");
            leaderName.Add("Syphax");
            leaderName.Add("Jugurtha");
            leaderName.Add("Hiarbas");
            leaderName.Add("Gulussa");
            leaderName.Add("Capussa");
            leaderName.Add("Vermina");
            leaderName.Add("Idris");
            leaderName.Add("Yusuf");
            leaderName.Add("Ali");
            leaderName.Add("Abdallah");
            leaderName.Add("Musa");
            leaderName.Add("Tariq");
            leaderName.Add("Mohammed");
            leaderName.Add("Omar");
            leaderName.Add("Ismail");
            leaderName.Add("Abu");
            leaderName.Add("Hannibal");
            leaderName.Add("Hamilcar");
            leaderName.Add("Hasdrubal");
            leaderName.Add("Mago");
            leaderName.Add("Carthalo");
            leaderName.Add("Gisco");
            leaderName.Add("Mathos");
            leaderName.Add("Naravas");
            leaderName.Add("Bomilcar");
            leaderName.Add("Spendius");
            leaderName.Add("Ziyadat");
            leaderName.Add("Muhammad");
            leaderName.Add("Ibrahim");
            leaderName.Add("Ahmad");
            leaderName.Add("Abu");
            leaderName.Add("Mansur");
            leaderName.Add("Yahya");
            leaderName.Add("Uthman");
            leaderName.Add("Habib");
            leaderName.Add("Nasir");
            leaderName.Add("Narmer");
            leaderName.Add("Djoser");
            leaderName.Add("Sneferu");
            leaderName.Add("Khufu");
            leaderName.Add("Menkaure");
            leaderName.Add("Hatshepsut");
            leaderName.Add("Thutmose");
            leaderName.Add("Amenhotep");
            leaderName.Add("Akhenaten");
            leaderName.Add("Ramses");
            leaderName.Add("Saladin");
            leaderName.Add("Al-Aziz");
            leaderName.Add("Baybars");
            leaderName.Add("Qutuz");
            leaderName.Add("Al-Kamil");
            leaderName.Add("Al-Mansur");
            leaderName.Add("Al-Nasir");
            leaderName.Add("Shajar");
            leaderName.Add("Barquq");
            leaderName.Add("Tumanbay");
            leaderName.Add("Divico");
            leaderName.Add("Orgentorix");
            leaderName.Add("Casticus");
            leaderName.Add("Boiocalus");
            leaderName.Add("Nammeius");
            leaderName.Add("Verucloetius");
            leaderName.Add("Camulos");
            leaderName.Add("Segovesus");
            leaderName.Add("Adgandestrius");
            leaderName.Add("Dumnorix");
            leaderName.Add("Arnold");
            leaderName.Add("Werner");
            leaderName.Add("Rudolph");
            leaderName.Add("Conrad");
            leaderName.Add("Hermann");
            leaderName.Add("Ulrich");
            leaderName.Add("Berthold");
            leaderName.Add("Adalbert");
            leaderName.Add("Hartmann");
            leaderName.Add("Otto");
            leaderName.Add("Perseus");
            leaderName.Add("Burebista");
            leaderName.Add("Decabalus");
            leaderName.Add("Thrasybulus");
            leaderName.Add("Pleuratus");
            leaderName.Add("Crestos");
            leaderName.Add("Bato");
            leaderName.Add("Dardanius");
            leaderName.Add("Cersobleptes");
            leaderName.Add("Sitalces");
            leaderName.Add("Stefan");
            leaderName.Add("Vladislav");
            leaderName.Add("Lazar");
            leaderName.Add("Dušan");
            leaderName.Add("Boris");
            leaderName.Add("Radomir");
            leaderName.Add("Radoslav");
            leaderName.Add("Vuk");
            leaderName.Add("Đorđe");
            leaderName.Add("Vojislav");
            leaderName.Add("Alexander");
            leaderName.Add("Leonidas");
            leaderName.Add("Pericles");
            leaderName.Add("Demosthenes");
            leaderName.Add("Eurydice");
            leaderName.Add("Philip");
            leaderName.Add("Cleomenes");
            leaderName.Add("Antigonus");
            leaderName.Add("Themistocles");
            leaderName.Add("Aristotle");
            leaderName.Add("Michael");
            leaderName.Add("Andronicus");
            leaderName.Add("Constantine");
            leaderName.Add("John");
            leaderName.Add("Alexios");
            leaderName.Add("Andreas");
            leaderName.Add("Manuel");
            leaderName.Add("Niketas");
            leaderName.Add("Isaac");
            leaderName.Add("Alexandros");
            leaderName.Add("Attila");
            leaderName.Add("Bleda");
            leaderName.Add("Alaric");
            leaderName.Add("Etele");
            leaderName.Add("Ruga");
            leaderName.Add("Dengizich");
            leaderName.Add("Ernak");
            leaderName.Add("Vitamir");
            leaderName.Add("Ariogaisus");
            leaderName.Add("Rodulf");
            leaderName.Add("László");
            leaderName.Add("Béla");
            leaderName.Add("Árpád");
            leaderName.Add("Géza");
            leaderName.Add("Stephan");
            leaderName.Add("Coloman");
            leaderName.Add("Kálmán");
            leaderName.Add("Imre");
            leaderName.Add("Endre");
            leaderName.Add("Ottó");
            leaderName.Add("Decebalus");
            leaderName.Add("Burebista");
            leaderName.Add("Rhoemetalces");
            leaderName.Add("Dapyx");
            leaderName.Add("Cotiso");
            leaderName.Add("Zalmodegikos");
            leaderName.Add("Comosicus");
            leaderName.Add("Thiamar");
            leaderName.Add("Oroles");
            leaderName.Add("Scorilo");
            leaderName.Add("Vlad");
            leaderName.Add("Mircea");
            leaderName.Add("Neagoe");
            leaderName.Add("Radu");
            leaderName.Add("Ștefan");
            leaderName.Add("Iancu");
            leaderName.Add("Matei");
            leaderName.Add("Basarab");
            leaderName.Add("Alexandru");
            leaderName.Add("Vasile");
            leaderName.Add("Midas");
            leaderName.Add("Croesus");
            leaderName.Add("Ariobarzanes");
            leaderName.Add("Mithridates");
            leaderName.Add("Antiochus");
            leaderName.Add("Hellenicus");
            leaderName.Add("Eumenes");
            leaderName.Add("Ariarathes");
            leaderName.Add("Ptolemy");
            leaderName.Add("Laodice");
            leaderName.Add("Selim");
            leaderName.Add("Osman");
            leaderName.Add("Mehmed");
            leaderName.Add("Bayezid");
            leaderName.Add("Ahmet");
            leaderName.Add("Murad");
            leaderName.Add("Mustafa");
            leaderName.Add("Korkut");
            leaderName.Add("Suleiman");
            leaderName.Add("Skylas");
            leaderName.Add("Borys");
            leaderName.Add("Volodymyr");
            leaderName.Add("Oleg");
            leaderName.Add("Svyatoslav");
            leaderName.Add("Danylo");
            leaderName.Add("Yaropolk");
            leaderName.Add("Igor");
            leaderName.Add("Vladimir");
            leaderName.Add("Rurik");
            leaderName.Add("Yaroslav");
            leaderName.Add("Vsevolod");
            leaderName.Add("Vladimir");
            leaderName.Add("Sviatoslav");
            leaderName.Add("Bohdan");
            leaderName.Add("Andriy");
            leaderName.Add("Roman");
            leaderName.Add("Oleksandr");
            leaderName.Add("Yevhen");
            leaderName.Add("Mstyslav");
            leaderName.Add("Pharnavaz");
            leaderName.Add("Mirian");
            leaderName.Add("Amazasp");
            leaderName.Add("Tiridates");
            leaderName.Add("Arsaces");
            leaderName.Add("Mithridates");
            leaderName.Add("Bagration");
            leaderName.Add("Vakhtang");
            leaderName.Add("Pharnakes");
            leaderName.Add("Pythodoris");
            leaderName.Add("David");
            leaderName.Add("George");
            leaderName.Add("Vache");
            leaderName.Add("Ashot");
            leaderName.Add("Tamar");
            leaderName.Add("Lasha");
            leaderName.Add("Giorgi");
            leaderName.Add("Bagration");
            leaderName.Add("Vakhtang");
            leaderName.Add("Leon");
            leaderName.Add("Shammar");
            leaderName.Add("Amr");
            leaderName.Add("Mudrikah");
            leaderName.Add("Hashim");
            leaderName.Add("Qusayy");
            leaderName.Add("Abd al-Muttalib");
            leaderName.Add("Sa'd");
            leaderName.Add("Yarim");
            leaderName.Add("Jahsh");
            leaderName.Add("Zayd");
            leaderName.Add("Abu Bakr");
            leaderName.Add("Umar");
            leaderName.Add("Uthman");
            leaderName.Add("Ali");
            leaderName.Add("Harun");
            leaderName.Add("Al-Mahdi");
            leaderName.Add("Al-Rashid");
            leaderName.Add("Imam");
            leaderName.Add("Salih");
            leaderName.Add("Suleiman");
        }

        // Pool for the scene named Caribbean.
        if (map == "Caribbean")
        {
            // This pool holds 70 entries, and each is added once.
            leaderName = new List<string>();
            leaderName.Add("Acamapichtli");
            leaderName.Add("Huitzilihuitl");
            leaderName.Add("Chimalpopoca");
            leaderName.Add("Itzcoatl");
            leaderName.Add("Moctezuma");
            leaderName.Add("Cuitlahuac");
            leaderName.Add("Cuauhtemoc");
            leaderName.Add("Tlacaelel");
            leaderName.Add("Nezahualcoyotl");
            leaderName.Add("Tizoc");
            leaderName.Add("Pacal");
            leaderName.Add("Yax Kuk Mo");
            leaderName.Add("K'inich");
            leaderName.Add("Jasaw");
            leaderName.Add("Kan Bahlam");
            leaderName.Add("Yaxun");
            leaderName.Add("Balaj Chan");
            leaderName.Add("Chak Tok Ich'aak");
            leaderName.Add("Itzamnaaj");
            leaderName.Add("Ux Yop Huun");
            leaderName.Add("Anacaona");
            leaderName.Add("Guarionex");
            leaderName.Add("Caonabo");
            leaderName.Add("Hatuey");
            leaderName.Add("Agüeybaná");
            leaderName.Add("Caciba");
            leaderName.Add("Yuisa");
            leaderName.Add("Cotubanamá");
            leaderName.Add("Mayobanex");
            leaderName.Add("Guacanagaríx");
            leaderName.Add("Osceola");
            leaderName.Add("Coacoochee");
            leaderName.Add("Holata");
            leaderName.Add("Micanopy");
            leaderName.Add("Abiaka");
            leaderName.Add("Tustenuggee");
            leaderName.Add("Yaha");
            leaderName.Add("Chitto");
            leaderName.Add("Halleck");
            leaderName.Add("Bochica");
            leaderName.Add("Nemqueteba");
            leaderName.Add("Sugamuxi");
            leaderName.Add("Nemequene");
            leaderName.Add("Tisquesusa");
            leaderName.Add("Quemuenchatocha");
            leaderName.Add("Sagipa");
            leaderName.Add("Chibchacum");
            leaderName.Add("Tunja");
            leaderName.Add("Zaquesazipa");
            leaderName.Add("Mintahoyo");
            leaderName.Add("Phalista");
            leaderName.Add("Tokholthlachah");
            leaderName.Add("Pistahlahtubee");
            leaderName.Add("Eiochetubbe");
            leaderName.Add("Taskietoka");
            leaderName.Add("Mingatuska");
            leaderName.Add("Hiahidock");
            leaderName.Add("Kardy");
            leaderName.Add("Chowabah");
            leaderName.Add("Tiohtow");
            leaderName.Add("Tchowainin");
            leaderName.Add("Soakiantow");
            leaderName.Add("Pascac");
            leaderName.Add("Taraque");
            leaderName.Add("Zopahua");
            leaderName.Add("Sopa");
            leaderName.Add("Yel");
            leaderName.Add("Xiloxoch");
            leaderName.Add("Panhop");
            leaderName.Add("Kaviu");
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Refreshed every frame, so changes to turnCount made by Draw show up on the next frame.
        turnText.text = "Turn: " + turnCount.ToString();

        // Keeps the naming popup hidden once NewNation has run, even if something else reactivates
        // it in the meantime.
        if (isCreated)
            NewNationInput.SetActive(false);

        // Prompt text is managed here only while a draw is allowed. When nextTurn is false, the
        // card's own label set by Draw or ReDraw stays on screen.
        if (nextTurn)
        {
            // While isUniting is true, the UNION label is left in place even though a nation is
            // selected.
            if (brush.nationSelected && isUniting == false)
            {
                cardText.text = "Draw Card";
            }
            // With no nation selected, Draw refuses to act. The prompt asks for a selection, and
            // it mentions the new leader when the last card drawn was 14.
            if (brush.nationSelected == false)
            {
                if (cardNum == 14)
                    cardText.text = "New Leader, Select Nation";
                else
                    cardText.text = "Select Nation";
            }
        }
    }

    /// <summary>
    /// Called once the player has named the nation and picked a colour in the popup. It relies on
    /// cardNum, isSplitting and brush.splitNation, which Draw or ReDraw set before the popup
    /// opened.
    /// </summary>
    public void NewNation()
    {
        // The leader name, the two traits, the kingdom name and the colour are each appended to
        // their own list in tileMap. Because all of them grow by one together, one index addresses
        // the same nation in every list.
        tileMap.leaderNames.Add(leaderName[Random.Range(0, leaderName.Count)]);
        tileMap.leaderTraits.Add(leaderTrait[Random.Range(0, leaderTrait.Count)]);
        tileMap.terrainTraits.Add(terrainTrait[Random.Range(0, terrainTrait.Count)]);
        // The name is taken exactly as typed, so an empty or duplicate name is stored as is.
        tileMap.kingdomNames.Add(inputName.text);
        // Hidden now and kept hidden by Update once isCreated is set below.
        NewNationInput.SetActive(false);
        tileMap.kingdomColors.Add(colPic.currColor);
        // Marks a nation as selected so that Update's prompt and the next Draw treat the new
        // nation as active.
        brush.nationSelected = true;
        // A nation founded with card 10 starts a new origin. A split keeps the split nation's
        // tiles as its source of territory instead.
        if (isSplitting == false)
        {
            // Origin names and colours form a separate pair of lists. They grow only for non-split
            // nations, so an origin index can differ from a kingdom index.
            tileMap.originNames.Add(inputName.text);
            tileMap.originColors.Add(colPic.currColor);
            // A new nation gets a full maxPower of painting, the same amount as a large expand.
            brush.colorPower += brush.maxPower;
            brush.StartCoroutine(brush.colorBrush());
            // Points the brush at the origin just appended, which is the last index after the Add
            // above.
            brush.selectedOrigin = tileMap.originNames.Count - 1;
        }
        else
        {
            // Counts the tiles of the nation recorded in brush.splitNation when the split card was
            // drawn. That value is the brush's selectedNation at draw time.
            tileCount = tileMap.GetTileCountForKingdom(brush.splitNation);

            // A normal split grants half the source nation's tiles, using integer division before
            // the addition. For example, 9 tiles gives 9 / 2 = 4 points.
            if (cardNum == 11)
                brush.colorPower += tileCount / 2;
            // A small split grants a quarter, again truncated. For example, 9 tiles gives 9 / 4 =
            // 2 points, and a nation with 3 or fewer tiles gives 0.
            if (cardNum == 12)
                brush.colorPower += tileCount / 4;

            // The split coroutine runs on the brush, so it keeps running independently of this
            // component.
            brush.StartCoroutine(brush.SplitNation());
        }
        // Both indices point at the entries just appended, so the next new-leader card and further
        // painting act on the new nation.
        brush.pickedLeader = tileMap.leaderNames.Count - 1;
        brush.selectedNation = tileMap.kingdomNames.Count - 1;
        // Set last, so Update hides the popup from the next frame on and ReDraw stops reopening
        // it.
        isCreated = true;
    }

    /// <summary>
    /// Re-applies the card already held in cardNum. It does not roll a new card, add to turnCount
    /// or reset hasUnited. For expand cards it restarts painting without adding any colorPower, so
    /// only power left over from the earlier draw is used.
    /// </summary>
    public void ReDraw()
    {
        // Cards 1–9 only relabel and restart the colour brush, in three bands of three cards each.
        if (cardNum == 1 || cardNum == 2 || cardNum == 3)
        {
            isSplitting = false;
            cardText.text = "LARGE EXPAND";
            brush.StartCoroutine(brush.colorBrush());
        }
        if (cardNum == 4 || cardNum == 5 || cardNum == 6)
        {
            isSplitting = false;
            cardText.text = "MEDIUM EXPAND";
            brush.StartCoroutine(brush.colorBrush());
        }
        if (cardNum == 7 || cardNum == 8 || cardNum == 9)
        {
            isSplitting = false;
            cardText.text = "SMALL EXPAND";
            brush.StartCoroutine(brush.colorBrush());
        }
        // New-nation card: whether the popup reappears depends on whether NewNation has already
        // run for this draw.
        if (cardNum == 10)
        {
            // NewNation has not run yet, so the popup is shown again to collect a name.
            if (isCreated == false)
            {
                // Resets the name field before the popup is shown, because NewNation stores
                // inputName.text directly as the kingdom name.
                inputName.text = null;
                NewNationInput.SetActive(true);
            }
            else if (isCreated == true)
            {
                // The nation already exists, so painting resumes using the power NewNation
                // granted.
                NewNationInput.SetActive(false);
                brush.nationSelected = true;
                brush.StartCoroutine(brush.colorBrush());
            }
            isSplitting = false;
            cardText.text = "NEW NATION";
        }
        // Split card: same flow as a new nation, but isSplitting is set first so that a later
        // NewNation takes the split path.
        if (cardNum == 11)
        {
            cardText.text = "SPLIT";
            isSplitting = true;
            if (isCreated == false)
            {
                inputName.text = null;
                NewNationInput.SetActive(true);
                // Records the source nation again from the current selection, which may differ
                // from the one recorded when the card was drawn.
                brush.splitNation = brush.selectedNation;
            }
            else if (isCreated)
            {
                NewNationInput.SetActive(false);
                brush.nationSelected = true;
                // The nation already exists, so the split coroutine resumes without any new power
                // being added.
                brush.StartCoroutine(brush.SplitNation());
            }
        }
        // Small split: identical to the split branch apart from the label. The size difference is
        // applied only in NewNation, based on cardNum.
        if (cardNum == 12)
        {
            cardText.text = "SMALL SPLIT";
            isSplitting = true;
            if (isCreated == false)
            {
                inputName.text = null;
                NewNationInput.SetActive(true);
                brush.splitNation = brush.selectedNation;
            }
            else if (isCreated)
            {
                NewNationInput.SetActive(false);
                brush.nationSelected = true;
                brush.StartCoroutine(brush.SplitNation());
            }
        }
        // Union needs at least three kingdoms in tileMap. With two or fewer, the card falls back
        // to a large expand.
        if (cardNum == 13)
        {
            if (tileMap.kingdomNames.Count > 2)
            {
                isUniting = true;
                cardText.text = "UNION";
                // This coroutine is started on this component rather than on the brush, so Unity
                // stops it if this component is disabled or destroyed.
                StartCoroutine(brush.inspectNation());

                // The unite button is shown again only if no union has happened since the last
                // Draw.
                if (hasUnited == false)
                {
                    brush.uniteButton.SetActive(true);
                }
                else if (hasUnited == true)
                {
                    brush.uniteButton.SetActive(false);
                }
            }
            else
            {
                // Fallback with the same label and brush as a large expand, but, unlike the
                // matching branch in Draw, it adds no colorPower.
                isSplitting = false;
                cardText.text = "LARGE EXPAND";
                brush.StartCoroutine(brush.colorBrush());
            }
        }
        // New-leader card: clears the selection and blocks drawing so the player has to pick a
        // nation through inspectNation.
        if (cardNum == 14)
        {
            // Index 0 is used as the reset value for the selected nation.
            brush.selectedNation = 0;
            nextTurn = false;
            brush.nationSelected = false;

            // Setting nationSelected to false beforehand makes Update show the select-nation
            // prompt, provided nextTurn is true.
            brush.StartCoroutine(brush.inspectNation());
        }
    }

    /// <summary>
    /// Plays one turn. It acts only when a draw is allowed and a nation is selected, and it writes
    /// the card's effects into the shared brush and tileMap state.
    /// </summary>
    public void Draw()
    {
        // Both conditions must hold. A click while either is false changes nothing, including the
        // turn count.
        if (nextTurn && brush.nationSelected == true)
        {
            // Re-enables the unite option for any union card drawn from now on.
            hasUnited = false;
            // The turn counter rises only on a real draw, never on ReDraw.
            turnCount += 1;
            // The integer form of Random.Range excludes its upper bound, so cardNum is 1 to 14,
            // each with a 1 in 14 chance. Each expand size therefore has 3 in 14, and with two or
            // fewer kingdoms card 13 also acts as a large expand, raising that to 4 in 14.
            cardNum = Random.Range(1, 15);
            // These checks are separate ifs on a single cardNum value, so exactly one branch runs
            // per draw.
            if (cardNum == 1 || cardNum == 2 || cardNum == 3)
            {
                isSplitting = false;
                cardText.text = "LARGE EXPAND";
                // Expansion power stacks on top of any unspent colorPower. For example, with
                // maxPower 20, a large expand adds 20, a medium adds 10 and a small adds 5.
                brush.colorPower += brush.maxPower;
                // Expand cards end the turn's drawing until nextTurn is set back to true outside
                // this class.
                nextTurn = false;
                brush.StartCoroutine(brush.colorBrush());
            }
            if (cardNum == 4 || cardNum == 5 || cardNum == 6)
            {
                isSplitting = false;
                cardText.text = "MEDIUM EXPAND";
                // Half of maxPower, using float division.
                brush.colorPower += brush.maxPower / 2f;
                nextTurn = false;
                brush.StartCoroutine(brush.colorBrush());
            }
            if (cardNum == 7 || cardNum == 8 || cardNum == 9)
            {
                isSplitting = false;
                cardText.text = "SMALL EXPAND";
                // A quarter of maxPower, using float division.
                brush.colorPower += brush.maxPower / 4f;
                nextTurn = false;
                brush.StartCoroutine(brush.colorBrush());
            }
            // New nation: no power is granted here. NewNation adds maxPower once the popup is
            // confirmed.
            if (cardNum == 10)
            {
                // Cleared so that Update stops hiding the popup and a ReDraw reopens it until
                // NewNation runs.
                isCreated = false;
                isSplitting = false;
                cardText.text = "NEW NATION";
                // Resets the name field before the popup is shown, because NewNation stores
                // inputName.text directly as the kingdom name.
                inputName.text = null;
                NewNationInput.SetActive(true);
                nextTurn = false;
            }
            // Split: the currently selected nation becomes the source whose tile count sets the
            // new nation's power in NewNation.
            if (cardNum == 11)
            {
                isCreated = false;
                cardText.text = "SPLIT";
                inputName.text = null;
                NewNationInput.SetActive(true);
                nextTurn = false;
                isSplitting = true;
                // Must be recorded now, because NewNation changes selectedNation to the newly
                // created nation.
                brush.splitNation = brush.selectedNation;
            }
            // Small split: same setup as a split, and NewNation grants a quarter of the source's
            // tiles instead of half.
            if (cardNum == 12)
            {
                isCreated = false;
                cardText.text = "SMALL SPLIT";
                inputName.text = null;
                NewNationInput.SetActive(true);
                nextTurn = false;
                isSplitting = true;
                brush.splitNation = brush.selectedNation;
            }
            // Union: nextTurn stays true, so the turn is not closed here.
            if (cardNum == 13)
            {
                // Requires at least three kingdoms. For example, with kingdomNames.Count equal to
                // 3 the union proceeds, and with 2 it becomes a large expand.
                if (tileMap.kingdomNames.Count > 2)
                {
                    isUniting = true;
                    cardText.text = "UNION";
                    StartCoroutine(brush.inspectNation());
                    // Unlike ReDraw, this always shows the button, because hasUnited was reset at
                    // the start of this draw.
                    brush.uniteButton.SetActive(true);
                }
                else
                {
                    isSplitting = false;
                    cardText.text = "LARGE EXPAND";
                    // The fallback grants the full large-expand power, so card 13 with two or
                    // fewer kingdoms plays exactly like cards 1–3.
                    brush.colorPower += brush.maxPower;
                    nextTurn = false;
                    brush.StartCoroutine(brush.colorBrush());
                }
            }
            // New leader: overwrites the leader at brush.pickedLeader in place, so the three
            // per-nation lists keep their lengths and stay aligned.
            if (cardNum == 14)
            {
                cardText.text = "NEW LEADER";
                // pickedLeader must be a valid index in the leader lists. NewNation sets it to the
                // most recently created nation.
                tileMap.leaderNames[brush.pickedLeader] = leaderName[Random.Range(0, leaderName.Count)];
                tileMap.leaderTraits[brush.pickedLeader] = leaderTrait[Random.Range(0, leaderTrait.Count)];
                // The name and both traits are rolled independently, so the new leader can keep
                // any of the old values by chance.
                tileMap.terrainTraits[brush.pickedLeader] = terrainTrait[Random.Range(0, terrainTrait.Count)];
                // Resets the selected nation to index 0. nextTurn stays true and nationSelected is
                // left unchanged, so a further Draw is possible straight away.
                brush.selectedNation = 0;
            }
        }
    }
}
