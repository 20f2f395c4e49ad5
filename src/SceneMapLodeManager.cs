/*
 * Loads one numbered map scene additively at a time and can unload it again. It tracks the loaded
 * scene's name, so a new load first removes the previous map. Both public calls raise IsNowLoading
 * and start a coroutine. The coroutine waits on the async operations frame by frame and lowers the
 * flag when done, so callers can poll it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneMapLodeManager : Singleton<SceneMapLodeManager>
{
    //ロードしていくマップの名前
    private string mLodeMapName;

    //ロード地点が読み込むまでロードしてればtrue
    [System.NonSerialized]public bool IsNowLoading;

    /// <summary>
    /// マップをロードする
    /// </summary>
    /// <param name="mapNumber"></param>
    public void MapSceneLode(int mapNumber)
    {
        IsNowLoading = true;
        StartCoroutine("WaitMapSceneLode", mapNumber);
    }

    /// <summary>
    /// マップをアンロードする
    /// </summary>
    public void MapSceneUnload()
    {
        IsNowLoading = true;
        StartCoroutine("WaitMapSceneUnload");
    }
    /// <summary>
    /// ロード、アンロード終わるまで待つ
    /// </summary>
    /// <param name="mapNumber">ロードするマップ番号</param>
    /// <returns></returns>
    private IEnumerator WaitMapSceneLode(int mapNumber)
    {   //今どっかのマップが起動してたらそのマップをアンロードする
        if (mLodeMapName != null)
        {
            Scene deleteScene = SceneManager.GetSceneByName(mLodeMapName);
            //存在チェック
            if (deleteScene.IsValid())
            {
                AsyncOperation unlodeAsync = SceneManager.UnloadSceneAsync(deleteScene);
                while (!unlodeAsync.isDone)
                {
                    yield return null;
                }
            }
        }
        //二重で起動しないためにシーンを起動したらスクリプトで記憶しておかないかんません
        mLodeMapName = Singleton<DefineTable>.Instance.MapParameter.MapSceneHeaderName;
        // The number is padded to at least two digits, so map 4 gives the header plus "04" and map
        // 12 gives the header plus "12".
        mLodeMapName += mapNumber.ToString("D2");
        //完了するまで待つ
        AsyncOperation async = SceneManager.LoadSceneAsync(mLodeMapName, LoadSceneMode.Additive);
        while (!async.isDone)
        {
            yield return null;
        }
        // Lowered only after both the old unload and the new load have finished.
        IsNowLoading = false;
    }

    /// <summary>
    /// アンロードするまで待つ
    /// </summary>
    /// <returns></returns>
    private IEnumerator WaitMapSceneUnload()
    {   //今どっかのマップが起動してたらそのマップをアンロードする
        if (mLodeMapName != null)
        {
            Scene deleteScene = SceneManager.GetSceneByName(mLodeMapName);
            //存在チェック
            if (deleteScene.IsValid())
            {
                //アンロードするまで待つ
                AsyncOperation unlodeAsync = SceneManager.UnloadSceneAsync(deleteScene);
                while (!unlodeAsync.isDone)
                {
                    yield return null;
                }
            }
        }
        //アンロード済みの状態になるから再度アンロードさせないためにnullにしておく
        mLodeMapName = null;
        IsNowLoading = false;
    }
}
