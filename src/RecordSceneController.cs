/*
 * Shows the stored best score on the records screen. On Start it gets the DB manager from the
 * shared MainManager, calls WorkWithLevel, reads the level entity at index 0 and passes it to
 * setDataView.
 */
using UnityEngine;


[System.Serializable]
public class RecordSceneController : MonoBehaviour
{
    TemplateManager templateManager;
    PersistentSceneManager managerObject;
    private LevelSceneManager levelSceneManager;
    private DBManager dbManager;


    public RecordSceneController()
    {
        this.templateManager = new TemplateManager();
    }

    public virtual void Start()
    {
        managerObject = this.templateManager.GetMainObjectManager();
        this.dbManager = this.managerObject.getMainManager().GetDBManager();

        this.dbManager.WorkWithLevel();

        LevelEntity dbLevelEntity = this.dbManager.GetDBLevelEntity(0);

        setDataView(dbLevelEntity);
    }

    public virtual void Update()
    {
    }

    public virtual void setDataView(LevelEntity dbLevelEntity)
    {
        GameObject.Find("TextBestScore").GetComponent<UnityEngine.UI.Text>().text =
              dbLevelEntity.best_score.ToString();

        // The thresholds are cumulative: a score of 85 enables Grave1 and Grave2 but not Grave3,
        // and images are only ever enabled here.
        if (dbLevelEntity.best_score >= 30)
            GameObject.Find("Grave1").GetComponent<UnityEngine.UI.Image>().enabled = true;

        if (dbLevelEntity.best_score >= 80)
            GameObject.Find("Grave2").GetComponent<UnityEngine.UI.Image>().enabled = true;

        if (dbLevelEntity.best_score >= 100)
            GameObject.Find("Grave3").GetComponent<UnityEngine.UI.Image>().enabled = true;
    }
}
