/// <summary>
/// Delegate signature receiving one UIItemPetCombMet instance.
/// </summary>
public delegate void ItemPetCombMetHandler(UIItemPetCombMet pcm);
