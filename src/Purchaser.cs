using Billing;
using CyleLio;

/// <summary>
/// Buys and restores the ad removal through the store. Once NoAds is bought or owned, AdFactory stops the
/// ads and saves DontShowAds itself.
/// </summary>
public class Purchaser {
	public void purchase(string productId){
		if(Store.Buy(productId) && productId == IAPProducts.NoAds)
			AdFactory.shouldRemoveAds = true;
	}

	public void restore(){
		if(Store.Owns(IAPProducts.NoAds))
			AdFactory.shouldRemoveAds = true;
	}
}
