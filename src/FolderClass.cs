/*
 * A folder the player can enter by pressing E while touching it, unless it is locked. A folder
 * whose dir is still "placeholder" names itself at Start: NavigatorScript.getDirName turns a
 * random word into a path, retrying until NavigatorScript.dir_exists reports that path free.
 * Entering calls load_dir on the first NavigatorScript found, and the first time it also records
 * this folder's loc on the stored directory. Lock and Unlock swap between the plain sprite and the
 * lock sprite on child 1. DirectoryClass.load calls Unlock when it spends the player's key.
 */
using UnityEngine;
using TMPro;
using System.Linq;

public class FolderClass : MonoBehaviour
{
    /// <summary>
    /// The full path of the directory this folder opens; "placeholder" marks it as not yet named.
    /// </summary>
    public string dir = "placeholder";

    public Vector3 loc = new Vector3(0f, 0f, 0f);
    
    public bool locked = false;

    public bool hasKey = false;


    // Start is called before the first frame update
    void Start()
    {
        string d = dir;
        if(dir == "placeholder"){
            d = NavigatorScript.getDirName(RandName());
            while(NavigatorScript.dir_exists(d)){ // make sure not the same name
                d = NavigatorScript.getDirName(RandName());
            }
            SetName(d);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E) && IsPlayerHere() && !locked) {
            FindObjectsOfType<NavigatorScript>()[0].load_dir(dir);
            // A zero loc counts as not yet set, so only the first entry stores a position.
            if(NavigatorScript.directories[dir].loc == new Vector3(0f, 0f, 0f)) {
                NavigatorScript.directories[dir].loc = this.loc;
            }
        }
    }

    public void Lock(){
        locked = true;
        gameObject.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = true; //enables lock
        gameObject.GetComponent<SpriteRenderer>().enabled = false; //disables OG folder
    }

    public void Unlock() {
        locked = false;
        
        gameObject.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = false; //disables lock
        gameObject.GetComponent<SpriteRenderer>().enabled = true; //enables OG folder
    }

    public void SetName(string n, bool up=false){
        dir = n;
        // Only the last path part is shown, so "root/docs/pics" is labelled "pics". With up set,
        // the label gets a "^" prefix and the folder turns yellow.
        string name = (n.Split('/')).Last();
        if(up){
            //update name
            name = "^"+name;
            gameObject.GetComponent<SpriteRenderer>().color = Color.yellow;
        }
        gameObject.transform.GetChild(0).GetChild(0).GetComponent<TextMeshProUGUI>().text = name;
    }

    /// <summary>
    /// The touch check uses the object named "Player", not a tag.
    /// </summary>
    private bool IsPlayerHere() {
        Collider2D player = GameObject.Find("Player").GetComponent<Collider2D>();
        Collider2D folder = gameObject.GetComponent<Collider2D>();
        return Physics2D.IsTouching(player, folder);
    }

    private string RandName() {
        // Splitting on spaces breaks multi-word entries into single words. Words listed more than
        // once, such as "Launches", are picked more often.
        string[] intentionalFolders = "Favorites Wallpapers Pictures Audio Books Software Installers Updates Downloads Installs Uninstall Configurations Libraries Settings System Backup Documents Templates Workspaces Programming Tools Builds Source Data Reports Presentations Spreadsheets Contracts Invoices Accounts Receivable Accounts Payable Receipts Financial Records Tax Records Inventory Records Sales Records Purchase Orders Orders Shipping Receiving Logistics Procurement Human Resources Employee Records Job Applications Payroll Benefits Time Off Requests Training Materials Meetings Minutes Agendas Project Management Plans Tasks Issues Notes To-Do Lists Customer Data Customer Contacts Customer Orders Customer Service Support Ticketing Help Desk Knowledge Base Marketing Materials Website Files Social Media Files Design Files Graphics Files Videos Tutorials Audio Podcasts Audio Recordings Webinars Sales Calls Cold Calls Demos Webinars Product Demos Sales Presentations Product Launches Promotions Launches Launches Product Launches Event Files Event Planning Event Marketing Event Budgeting Event Registrations Event Feedback Event Surveys Event Reports Event Feedback Surveys Feedback Surveys Feedback Reports Surveys Reports Documents Downloads Pictures Music Videos Desktop Movies Projects Templates Workspaces Public Backup Office Libraries Images Audio Settings Resumes Notes Research Personal Data Files Programs Archive Receipts Scripts Presentations Config Logs Games Web Installers Screenshots Torrents Media Assets Records Content Code Temps Texts Objects Models Libraries Works Manuals Tutorials Supplies Raw Edited Assets Illustrations Designs Prints Copies Transfers Incoming Outgoing Raw Data Spreadsheets E-books Manuals Coursework Assignments Essays Theses Dissertations Final Reports Term Papers Research Papers Book Reports Schoolwork Homework Homework Assignments Group Work Class Work Team Work Collaborations Presentations Oral Reports Videos Audio Files Photos Images Screenshots Memes Jokes Pranks Comics Drawings Paintings Sketchbook Inspirations Concepts Thoughts Feelings Memories Reflections hw docs source repo familyPhotos photos pics music downloads documents hw1 2020 covidhobbies sixgungorilla prolog ageofempires minecraft favorite_sounds dormStuff Archive DONOTOPEN calculus DLD outrageousStuff coooool".Split(' ');
        // Integer Random.Range leaves out the upper bound, so rand runs from 0 to Length - 1.
        int rand = Random.Range(0, intentionalFolders.Length);
        return intentionalFolders[rand];
    }
}
