/*
 * Keeps a list of text entries in an XML file, each entry stored as one attribute of its own
 * element. CreatePDFile has to run before the other static methods, because Load opens the path in
 * Open mode and throws when no file exists. Each append loads the whole file, copies its strings
 * plus the new ones into fresh entries, and rewrites the file through Save. cargarPD returns the
 * entries as plain strings in file order, with the header first when the file was started empty.
 */
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;

[XmlRoot("PlayerData")]
public class PlayerData
{
    [XmlArray("ListPlayerData")]
    [XmlArrayItem("PlayerData")]
    public List<PlayerDataXML> ListaPlayerDataXML = new List<PlayerDataXML>();

    //Guardar
    public void Save(string path)
    {
        var serializer = new XmlSerializer(typeof(PlayerData));
        // FileMode.Create truncates an existing file, so every save writes the whole list anew
        // rather than adding to it.
        using (var stream = new FileStream(path, FileMode.Create))
        {
            serializer.Serialize(stream, this);
        }
    }

    //Añadir y guardar un nuevo personaje
    public static void NewDataAndSave(string _name, string _mail, string path)
    {
        PlayerData pd = PlayerData.Load(path);
        List<string> lista = new List<string>();

        for (int i = 0; i < pd.ListaPlayerDataXML.Count; i++)
        {
            PlayerDataXML pda = pd.ListaPlayerDataXML[i];

            lista.Add(pda.getData());

        }

        // Name and mail become two separate entries, name first; nothing else links them, so
        // anything reading the file relies on their order.
        lista.Add(_name);
        lista.Add(_mail);

        List<PlayerDataXML> nl = new List<PlayerDataXML>();

        // Every entry, old and new, is rebuilt from its string, so the saved list is the old list
        // with the new strings at the end.
        for (int i = 0; i < lista.Count; i++)
        {
            PlayerDataXML pdx = new PlayerDataXML();
            pdx.setData(lista[i]);
            nl.Add(pdx);
        }

        pd.ListaPlayerDataXML = nl;

        pd.Save(path);

    }

    public static void NewDataAndSave(string _data, string path)
    {
        PlayerData pd = PlayerData.Load(path);
        List<string> lista = new List<string>();

        for (int i = 0; i < pd.ListaPlayerDataXML.Count; i++)
        {
            PlayerDataXML pda = pd.ListaPlayerDataXML[i];

            lista.Add(pda.getData());

        }

        lista.Add(_data);

        List<PlayerDataXML> nl = new List<PlayerDataXML>();

        for (int i = 0; i < lista.Count; i++)
        {
            PlayerDataXML pdx = new PlayerDataXML();
            pdx.setData(lista[i]);
            nl.Add(pdx);
        }

        pd.ListaPlayerDataXML = nl;

        pd.Save(path);

    }

    //Cargar los datos
    public static PlayerData Load(string path)
    {
        var serializer = new XmlSerializer(typeof(PlayerData));
        using (var stream = new FileStream(path, FileMode.Open))
        {
            return serializer.Deserialize(stream) as PlayerData;
        }
    }

    //Crear y guardar archivo inicial
    public static void CreatePDFile(string path)
    {
        List<PlayerDataXML> pdxm= new List<PlayerDataXML>();

        PlayerDataXML pdx = new PlayerDataXML();
        pdx.setData("Players Data File - Example Fair 2015");
        pdxm.Add(pdx);

        // File.Exists guards the Load call, which would throw on a missing path; a new file starts
        // from an empty list.
        PlayerData pd = File.Exists(path) ? PlayerData.Load(path) : new PlayerData();
        // Entries already in the file are kept; only a file without any gets the header.
        if (pd.ListaPlayerDataXML.Count == 0)
            pd.ListaPlayerDataXML = pdxm;
        pd.Save(path);
    }

    //Cargar nueva lista de datos
    public static List<string> cargarPD(string path)
    {
       PlayerData pd = PlayerData.Load(path);
       List<string> lista = new List<string>();
       
        for (int i = 0; i < pd.ListaPlayerDataXML.Count; i++)
        {
            PlayerDataXML pda = pd.ListaPlayerDataXML[i];

            lista.Add(pda.getData());

        }

        return lista;
    }

    /// <summary>
    /// One string per entry, written as an XML attribute named PlayerData; XmlSerializer builds
    /// these through the implicit public parameterless constructor.
    /// </summary>
    public class PlayerDataXML
    {
        [XmlAttribute("PlayerData")]
        public string data;

        public string getData()
        {
            return data;
        }

        public void setData(string _data)
        {
            this.data = _data;
        }
    }
}
