using UnityEngine;
using System.Collections;

public class downloadMarker : MonoBehaviour {
    string path;
	string savePath;
    string result;
    string error;

    // Use this for initialization
    void Start()
    {	
	
    }
	
	// Update is called once per frame

    void Update()
    {

	if (Input.GetKeyDown(KeyCode.Escape)) {
				Application.LoadLevel("Menu");
		}

      
    }

    public void download()
    {
        StartCoroutine(downloadPDF());
    }

    /// <summary>
    /// On Android the PDF is read out of streaming assets and copied to a folder from a Java helper
    /// when one can be created, else to persistent data; elsewhere it goes to the user's own Downloads folder.
    /// </summary>
    private IEnumerator downloadPDF()
    {
	if (Application.platform == RuntimePlatform.Android) {
		path = Application.streamingAssetsPath + "/marker.pdf";
		savePath = Application.persistentDataPath;
		using (AndroidJavaObject androidjo = new AndroidJavaObject("com.jalmevel.common.Files")) {
		    if (androidjo != null)
		    {
		        savePath = androidjo.Call<string>("getMarkerPath");
		    }
		}
	} else {
        	//Combine on the path so we get final file
       		path = "file://"+Application.streamingAssetsPath + "/" + "marker.pdf";
        	savePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile) + "/Downloads";
	}
        //Get the WWW
        WWW www = new WWW(path);
        //Wait for it to get the file
        yield return www;
        //see if there are any erros in www object
        error = www.error;
        //Get the bytes out of the File
        byte[] bytes  = www.bytes;
        result = "Done, bytes downloaded, File size : " + bytes.Length;
        // A write failure is caught and kept in error, but the file is still opened afterwards.
        try {
            //Write the file to the save folder
            System.IO.File.WriteAllBytes(savePath +"/marker.pdf", bytes);
            error = "No Errors so far";
        }
        catch(System.Exception e)
        {
            error = e.Message;
        }

        //now we can open the file that was downloaded
	Application.OpenURL(savePath +"/marker.pdf");
    }
}
