using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Static flags are shared across instances and survive scene reloads, hence the reset in
    /// Start.
    /// </summary>
    public static bool pastLine = false;
    public static int ActiveLevel = 0;          // Начальный уровень

    public GameObject currentLevelGroup;
    public GameObject Menu;
    public Text levelText;

    // Список объектов, представляющих уровни
    public List<GameObject> levels = new List<GameObject>();
	
	private void Start()
	{   
        pastLine = false;
        ActiveLevel = 0;        // Временная строка для того, чтобы стартовать с первого уровня, пока сцена компилируется
        // Levels are spawned from prefabs in the list, so the list must hold at least one entry.
        currentLevelGroup = Instantiate(levels[ActiveLevel]);
        currentLevelGroup.SetActive(true);
    }

    public void fadeOut()
    {
        StartCoroutine(fadeCanvasOut());
    }

    //решил сделать подобное, потому что и негде гасить обьект, и в итоге сделал градиент
    IEnumerator fadeCanvasOut()
    {
       float fadeTime = 0;
       while(fadeTime < 1)
        {
        // Alpha drops by the same amount fadeTime rises, so after about one second a starting
        // alpha of 1 reaches 0; the menu needs a CanvasGroup.
        Menu.GetComponent<CanvasGroup>().alpha -= Time.deltaTime;
        fadeTime += Time.deltaTime;
        yield return null;
        }
        yield break;
    }

    private void LateUpdate()
    {
        // ActiveLevel is zero-based; index 0 shows as "1".
        levelText.text = (ActiveLevel + 1).ToString();
    }
    public void GoNextLevel()
    {
        // Отключаем текущий уровень и уничтожаем его
        currentLevelGroup.SetActive(false);
        Destroy(currentLevelGroup);

        // After the last entry of levels the game goes back to the first.
        ActiveLevel = (ActiveLevel + 1) % levels.Count;

        // Создаём новый уровень и включаем его
        currentLevelGroup = Instantiate(levels[ActiveLevel]);
        currentLevelGroup.SetActive(true);
    }

    public void RestartLevel()
    {
        // Отключаем текущий уровень и уничтожаем его
        currentLevelGroup.SetActive(false);
        Destroy(currentLevelGroup);

        // Создаём новый уровень и включаем его
        currentLevelGroup = Instantiate(levels[ActiveLevel]);
        currentLevelGroup.SetActive(true);
        // The clone gets a distinct name after a restart, e.g. "Level2" becomes "Level2(a)".
        currentLevelGroup.name = levels[ActiveLevel].name + "(a)";
    }
}   
