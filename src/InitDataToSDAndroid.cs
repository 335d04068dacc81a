/*
 * Copies each bundled TextAsset into the app's persistent data folder as name.xml during Awake,
 * then sets a done flag that other code can read through the static Instance.
 */
using UnityEngine;

public class InitDataToSDAndroid : MonoBehaviour {
    public static InitDataToSDAndroid Instance;
    public bool m_bLoadDataDone;
    public TextAsset[] m_data = new TextAsset[6]; // INIT number data xml

    void Awake() {
        Instance = this;
        Init();
    }

    private void Init() {      
        for (int i = 0; i < m_data.Length; i++) {
            // Existing files are never overwritten; only a missing file gets the asset's text.
            if (!System.IO.File.Exists(Application.persistentDataPath + "/" + m_data[i].name + ".xml")) {
                string content = m_data[i].text;
                System.IO.File.WriteAllText(Application.persistentDataPath + "/" + m_data[i].name + ".xml", content);
            } 
        }
        // Set only after the loop finishes, because Init runs synchronously within Awake.
        m_bLoadDataDone = true;
    }
}
