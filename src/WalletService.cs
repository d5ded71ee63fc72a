/*
 * Keeps the player's currency balances in the dictionary of the player context's currency entity.
 * Each change edits that dictionary in place, sets the component again with ReplaceCurrency,
 * queues a WalletSync and dispatches OnWalletChanged. An unknown id is logged as fatal and leaves
 * everything unchanged, with no sync or event.
 */
using System;
using System.Collections.Generic;
using BrataRen.Framework.Logger;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;

public class WalletService
{
	private LogWriter logger;

	private PlayerContext _playerContext;

	public WalletService()
	{
		_playerContext = Contexts.sharedInstance.player;
		logger = BrataRen.Framework.Logger.GGLogger.GetLogWriter(GetType());
    }

    public void ChangeCurrency(string id, double value)
    {
        // Zero goes to SpendCurrency, which subtracts nothing but still queues a sync and fires
        // the event.
        if (value > 0)
        {
            AddCurrency(id, value);
        }
        else
        {
            SpendCurrency(id, -value);
        }
    }

    public void AddCurrency(string id, double value)
    {
        PlayerEntity playerEntity = _playerContext.currencyEntity;
        Dictionary<string, double> dict = playerEntity.currency.dict;
        if (dict.ContainsKey(id))
        {
			dict[id] += value;
			if (id == "auto_battle_token")
			{
				// Auto battle tokens are capped: with a cap of 10 and 8 held, adding 5 leaves 10.
				dict[id] = Math.Min(dict[id], Constants.Currencies.MAX_BATTLE_TOKEN);
			}
            playerEntity.ReplaceCurrency(dict);
			GameServices.Sync.Add(new WalletSync());
            GameEvents.OnWalletChanged.Dispatch();
			// Only additions create a CurrencyAdded entity, which carries the id and the amount
			// passed in.
			_playerContext.CreateEntity().AddCurrencyAdded(id, value);
        }
        else
        {
            logger.Fatal($"Currency {id} not found");
        }
    }

    public void SpendCurrency(string id, double value)
    {
        PlayerEntity playerEntity = _playerContext.currencyEntity;
        Dictionary<string, double> dict = playerEntity.currency.dict;
        if (dict.ContainsKey(id))
        {
            double val = dict[id] - value;
            // The balance is floored at zero: spending 15 from 10 leaves 0.
            dict[id] = Math.Max(val, 0);
            playerEntity.ReplaceCurrency(dict);
            GameServices.Sync.Add(new WalletSync());
            GameEvents.OnWalletChanged.Dispatch();
        }
        else
        {
            logger.Fatal($"Currency {id} not found");
        }
    }

    public void SetCurrency(string id, double value)
    {
		PlayerEntity playerEntity = _playerContext.currencyEntity;
		Dictionary<string, double> dict = playerEntity.currency.dict;
		if (dict.ContainsKey(id))
		{
			// Negative values are stored as zero.
			dict[id] = Math.Max(value, 0);
			playerEntity.ReplaceCurrency(dict);
			GameServices.Sync.Add(new WalletSync());
			GameEvents.OnWalletChanged.Dispatch();
		}
		else
		{
			logger.Fatal($"Currency {id} not found");
		}
	}

	public bool CanAfford(string id, double value)
	{
		bool result = false;
		PlayerEntity playerEntity = _playerContext.currencyEntity;
		Dictionary<string, double> dict = playerEntity.currency.dict;
		if (dict.ContainsKey(id))
		{
			// Unknown ids count as unaffordable.
			if (dict[id] >= value) result = true;
		}
		else
		{
			logger.Fatal($"Currency {id} not found");
		}
		return result;
	}

	public double GetCurrency(string id)
	{
		PlayerEntity playerEntity = _playerContext.currencyEntity;
		Dictionary<string, double> dict = playerEntity.currency.dict;
		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		logger.Fatal($"Currency {id} not found");
		// Unknown ids read as 0 after the fatal log.
		return 0;
	}
}
