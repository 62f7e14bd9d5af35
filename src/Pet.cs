/*
 * Pet record whose skills stay untyped LitJson data instead of a list.
 */
using LitJson;

public class Pet
{
    public int id;
    public string name;
    public string desc;
    public string image;
    public string model;
    public int quality;
    public int level;
    public bool owned;
    public JsonData skills;
}
