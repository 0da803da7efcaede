/// <summary>
/// Parking type.
/// the task that a parking zone starts
/// </summary>
public enum ParkingType {
	Plough,
	Planter,
	Spray,
	Harvester,
	Cattle,
	Ranch,
	Delivery
}
