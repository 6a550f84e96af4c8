/*
 * Downloads images on a worker thread and hands them to callbacks. LoadImageTask fetches one URL
 * and reports it once. LoadImagesTask walks a key-to-URL map and reports each image under its key
 * as soon as it loads. A failed download is reported as a null image rather than skipped.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

namespace IPPHONE4WINDOWS {
  public class LoadImageTask : SolmelinAPIRequestTask {
    SolmelinAPI.OnPhotoLoaded cbk;
    public LoadImageTask(SolmelinAPI.OnPhotoLoaded cbk, Object Cookie, string Url)
      : base("Load Image", Cookie, Url) {
      this.cbk = cbk;
    }

    public override void DoTask() {
      Image image = null;
      // Any exception from LoadImage is swallowed so the callback still runs, with image left
      // null.
      try {
        image = LoadImage(Url);
      } catch { }
      // Call callback function
      try {
        Logger.getInstance().Info("Call '" + TaskName + "' callback function");
        cbk(Cookie, image);
      } catch {
        Logger.getInstance().Error("Failed to call '" + TaskName + "' callback function");
      }
    }
  }

  public class LoadImagesTask : SolmelinAPIRequestTask {
    SolmelinAPI.OnOnePhotoLoaded cbk;
    SortedDictionary<string, string> Urls;
    public LoadImagesTask(SolmelinAPI.OnOnePhotoLoaded cbk, Object Cookie, SortedDictionary<string, string> Urls)
      : base("Load Images", Cookie, "") {
      this.cbk = cbk;
      this.Urls = Urls;
    }
    public override void DoTask() {
      SortedDictionary <string, Image> Result = new SortedDictionary<string, Image>();
      try {
        // SortedDictionary enumerates in key order, so callbacks fire in ascending key order. Its
        // keys are unique, so Result.Add cannot collide.
        foreach (KeyValuePair<string, string> kvp in Urls) { 
          Image image = null;
          try {
            image = LoadImage(kvp.Value);
          } catch { }
          Result.Add(kvp.Key, image);
          // Call callback function; one that fails does not stop the images after it.
          try {
            cbk(Cookie, kvp.Key, image);
          } catch {
            Logger.getInstance().Error("Failed to call '" + TaskName + "' callback function");
          }
        }
      } catch { }
    }
  }
}
