/// <summary>
/// Plain holder of four drop key strings, one per drop source.
/// </summary>
public class AreaDrop{
    public string monster_drop_key;
    public string box_drop_key;
    public string car_drop_key;
    public string food_car_drop_key;

}
