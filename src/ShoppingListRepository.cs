/*
 * Provides static, one-connection-per-call access to a SQL Server Compact database holding
 * shopping entries, product groups, products, shops, shop-product links and key-value settings.
 * Each method opens its own SqlCeConnection from MetadataCache's connection string, takes its SQL
 * text from QueryStrings and binds values as named parameters. Read methods copy every row into
 * new entity objects in a list before the connection closes. Save methods run a second query on
 * the same open connection to fetch the generated key and write it back into the caller's object.
 * The single-row deletes turn "no row affected" into ArgumentOutOfRangeException, while updates,
 * links and bulk deletes do not check the count.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Globalization;
using Mobile.ShoppingList.Aspects.Validation;

/// <summary>
/// Holds no instance state, so calls share nothing but the database itself; concurrent callers each
/// get a separate connection.
/// </summary>
public sealed class ShoppingListRepository
{
	/// <summary>
	/// The private constructor blocks instantiation, since every member is static.
	/// </summary>
	private ShoppingListRepository()
	{
	}

	/// <summary>
	/// Returns every stored entry in the order the query yields, with no group name set.
	/// </summary>
	[ParameterValidation]
	public static IEnumerable<ShoppingItem2> GetEntries()
	{
		// The result is a fully built list rather than a lazy sequence, so callers can enumerate
		// it after the connection and reader are disposed.
		var retVal = new List<ShoppingItem2>();

		// A new connection is opened per call and disposed at the end of the using block, so no
		// connection outlives the method.
		using (var connection = new SqlCeConnection(MetadataCache.GetConnectionString()))
		{
			connection.Open();

			using (var command = connection.CreateCommand())
			{
				command.CommandText = QueryStrings.GetEntries();

				using (var reader = command.ExecuteReader())
				{
					// An empty result set skips the loop and returns an empty list, not null.
					while (reader.Read())
					{
						// The id and name are read unconditionally, so a NULL in either column
						// would make Convert.ToInt32 throw for the id.
						var shoppingListEntry = new ShoppingItem2();
						shoppingListEntry.SetId(
							Convert.ToInt32(
								reader[StringDecryptor.DecodeString(-538658036)],
								CultureInfo.InvariantCulture));
						// Convert.ToString on a DBNull value does not throw, unlike the Int32 and
						// Boolean conversions.
						shoppingListEntry.SetName(
							Convert.ToString(
								reader[StringDecryptor.DecodeString(-538657929)],
								CultureInfo.InvariantCulture));
						// The product id is nullable in storage. A NULL column leaves the entity's
						// product id unset instead of failing Convert.ToInt32, which throws on
						// DBNull.
						if (!Convert.IsDBNull(reader[StringDecryptor.DecodeString(-538657944)]))
							shoppingListEntry.SetProductId(
								Convert.ToInt32(
									reader[StringDecryptor.DecodeString(-538657944)],
									CultureInfo.InvariantCulture));
						// The purchased column goes through Convert.ToBoolean, which throws
						// InvalidCastException on DBNull, so this column must not be NULL.
						shoppingListEntry.SetPurchased(
							Convert.ToBoolean(
								reader[StringDecryptor.DecodeString(-538657960)],
								CultureInfo.InvariantCulture));
						retVal.Add(shoppingListEntry);
					}
				}
			}
		}

		// The connection is already closed here; the list holds copies, not live rows.
		return retVal;
	}

	/// <summary>
	/// Builds entries like GetEntries, but also reads a group name column that the grouped query
	/// must return.
	/// </summary>
	[ParameterValidation]
	public static IEnumerable<ShoppingItem2> GetEntriesByProductGroup()
	{
		var retVal = new List<ShoppingItem2>();

		using (var connection = new SqlCeConnection(MetadataCache.GetConnectionString()))
		{
			connection.Open();

			using (var command = connection.CreateCommand())
			{
				// Ordering or grouping of the rows is decided entirely by this query text; the
				// loop below keeps the order it receives.
				command.CommandText = QueryStrings.GetEntriesWithProductGroup();

				using (var reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						var shoppingListEntry = new ShoppingItem2();
						shoppingListEntry.SetId(
							Convert.ToInt32(
								reader[StringDecryptor.DecodeString(-538658036)],
								CultureInfo.InvariantCulture));
						// Unlike GetEntries, this query's result also carries a group name
						// column, which is copied onto each entry.
						shoppingListEntry.SetGroupName(
							Convert.ToString(
								reader[StringDecryptor.DecodeString(-538657978)],
								CultureInfo.InvariantCulture));
						shoppingListEntry.SetName(
							Convert.ToString(
								reader[StringDecryptor.DecodeString(-538657929)],
								CultureInfo.InvariantCulture));
						// Same nullable product id handling as GetEntries: the column is read
						// twice, once for the DBNull check and once to convert.
						if (!Convert.IsDBNull(reader[StringDecryptor.DecodeString(-538657944)]))
							shoppingListEntry.SetProductId(
								Convert.ToInt32(
									reader[StringDecryptor.DecodeString(-538657944)],
									CultureInfo.InvariantCulture));
						shoppingListEntry.SetPurchased(
							Convert.ToBoolean(
								reader[StringDecryptor.DecodeString(-538657960)],
								CultureInfo.InvariantCulture));
						retVal.Add(shoppingListEntry);
					}
				}
			}
		}

		return retVal;
	}

	/// <summary>
	/// Reads the same columns as GetEntriesByProductGroup, including the group-name key, so the
	/// shop query must expose its grouping value under that same column name.
	/// </summary>
	[ParameterValidation]
	public static IEnumerable<ShoppingItem2> GetEntriesByShop()
	{
		var retVal = new List<ShoppingItem2>();

		using (var connection = new SqlCeConnection(MetadataCache.GetConnectionString()))
		{
			connection.Open();

			using (var command = connection.CreateCommand())
			{
				command.CommandText = QueryStrings.GetEntriesWithShop();

				using (var reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						var shoppingListEntry = new ShoppingItem2();
						shoppingListEntry.SetId(
							Convert.ToInt32(
								reader[StringDecryptor.DecodeString(-538658036)],
								CultureInfo.InvariantCulture));
						// The value from this shared column key is stored through SetGroupName
						// even though the rows come from the shop query.
						shoppingListEntry.SetGroupName(
							Convert.ToString(
								reader[StringDecryptor.DecodeString(-538657978)],
								CultureInfo.InvariantCulture));
						shoppingListEntry.SetName(
							Convert.ToString(
								reader[StringDecryptor.DecodeString(-538657929)],
								CultureInfo.InvariantCulture));
						if (!Convert.IsDBNull(reader[StringDecryptor.DecodeString(-538657944)]))
							shoppingListEntry.SetProductId(
								Convert.ToInt32(
									reader[StringDecryptor.DecodeString(-538657944)],
									CultureInfo.InvariantCulture));
						shoppingListEntry.SetPurchased(
							Convert.ToBoolean(
								reader[StringDecryptor.DecodeString(-538657960)],
								CultureInfo.InvariantCulture));
						retVal.Add(shoppingListEntry);
					}
				}
			}
		}

		return retVal;
	}

	/// <summary>
	/// Inserts a new entry and then assigns the generated id to the same object, so after the call
	/// the passed entity can be used with UpdateEntry or DeleteEntry.
	/// </summary>
	[ParameterValidation]
	public static void SaveEntry(ShoppingItem2 shoppingListEntry)
	{
		using (var connection = new SqlCeConnection(MetadataCache.GetConnectionString()))
		{
			connection.Open();

			using (var command = connection.CreateCommand())
			{
				command.CommandText = QueryStrings.GetInsertEntry();
				// The name parameter uses the same parameter name as in UpdateEntry, so both query
				// texts must refer to it identically.
				command.Parameters.Add(StringDecryptor.DecodeString(-538657868), shoppingListEntry.GetName());
				// Maps an empty product id to DBNull.Value so the column is stored as NULL. Passing
				// a null reference instead would leave the parameter without a usable value.
				command.Parameters.Add(
					StringDecryptor.DecodeString(-538657884),
					shoppingListEntry.GetProductId().HasValue ? (object)shoppingListEntry.GetProductId() : DBNull.Value);
				// The purchased flag is passed as a bool, which the provider binds as a boolean
				// parameter.
				command.Parameters.Add(
					StringDecryptor.DecodeString(-538657901),
					shoppingListEntry.IsPurchased());
				// The affected-row count is not checked here; a failing insert surfaces only as an
				// exception from the provider.
				command.ExecuteNonQuery();
			}

			using (var command = connection.CreateCommand())
			{
				command.CommandText = QueryStrings.GetLastInsertId();
				// Reads back the identity generated by the insert above and writes it into the
				// entity, so the caller's object carries its new key after saving. This must run
				// on the same open connection as the insert; a fresh connection would not see that
				// insert's identity.
				shoppingListEntry.SetId(
					Convert.ToInt32(
						command.ExecuteScalar(),
						CultureInfo.InvariantCulture));
			}
		}
	}

	/// <summary>
	/// Writes name, product id and purchased flag for the row matching the entity's id. Unlike
	/// DeleteEntry, the affected-row count is ignored, so an id with no matching row changes
	/// nothing and raises no error.
	/// </summary>
	[ParameterValidation]
	public static void UpdateEntry(ShoppingItem2 shoppingListEntry)
	{
		using (var connection = new SqlCeConnection(MetadataCache.GetConnectionString()))
		{
			connection.Open();

			using (var command = connection.CreateCommand())
			{
				command.CommandText = QueryStrings.GetUpdateEntry();
				// This id parameter name is the one DeleteEntry also binds, tying both query texts
				// to the same placeholder.
				command.Parameters.Add(StringDecryptor.DecodeString(-538657920), shoppingListEntry.GetId());
				command.Parameters.Add(StringDecryptor.DecodeString(-538657868), shoppingListEntry.GetName());
				command.Parameters.Add(
					StringDecryptor.DecodeString(-538657884),
					shoppingListEntry.GetProductId().HasValue ? (object)shoppingListEntry.GetProductId() : DBNull.Value);
				command.Parameters.Add(
					StringDecryptor.DecodeString(-538657901),
					shoppingListEntry.IsPurchased());
				command.ExecuteNonQuery();
			}
		}
	}

	/// <summary>
	/// Deletes one entry by id and reports a missing row as an exception rather than silently
	/// succeeding.
	/// </summary>
	[ParameterValidation]
	public static void DeleteEntry(int shoppingListEntryId)
	{
		using (var connection = new SqlCeConnection(MetadataCache.GetConnectionString()))
		{
			connection.Open();

			using (var command = connection.CreateCommand())
			{
				command.CommandText = QueryStrings.GetDeleteEntry();
				command.Parameters.Add(StringDecryptor.DecodeString(-538657920), shoppingListEntryId);

				// For example, deleting id 42 when no entry has that id affects 0 rows and throws
				// ArgumentOutOfRangeException; any positive count passes.
				if (command.ExecuteNonQuery() == 0)
					throw new ArgumentOutOfRangeException(
						StringDecryptor.DecodeString(-538657814),
						StringDecryptor.DecodeString(-538657835));
			}
		}
	}

	/// <summary>
	/// Removes matching rows in bulk; zero affected rows is a normal outcome and raises nothing.
	/// </summary>
	[ParameterValidation]
	public static void DeletePurchasedEntries()
	{
		using (var connection = new SqlCeConnection(MetadataCache.GetConnectionString()))
		{
			connection.Open();

			using (var command = connection.CreateCommand())
			{
				command.CommandText = QueryStrings.GetDeletePurchasedEntries();
				command.ExecuteNonQuery();
			}
		}
	}

	/// <summary>
	/// Removes entries in bulk with no row-count check, so running it on an empty table is
	/// harmless.
	/// </summary>
	[ParameterValidation]
	public static void DeleteAllEntries()
	{
		using (var connection = new SqlCeConnection(MetadataCache.GetConnectionString()))
		{
			connection.Open();

			using (var command = connection.CreateCommand())
			{
				command.CommandText = QueryStrings.GetDeleteAllEntries();
				command.ExecuteNonQuery();
			}
		}
	}

	/// <summary>
	/// Returns product groups as ShoppingItem objects with only id and name filled; these same
	/// objects are what product methods expect as their category.
	/// </summary>
	[ParameterValidation]
	public static IEnumerable<ShoppingItem> GetCategories()
	{
		var retVal = new List<ShoppingItem>();

		using (var connection = new SqlCeConnection(MetadataCache.GetConnectionString()))
		{
			connection.Open();

			using (var command = connection.CreateCommand())
			{
				command.CommandText = QueryStrings.GetProductGroups();

				using (var reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						var category = new ShoppingItem();
						// Group rows use their own column keys, distinct from the entry columns
						// read above.
						category.SetId(
							Convert.ToInt32(
								reader[StringDecryptor.DecodeString(-538658266)],
								CultureInfo.InvariantCulture));
						category.SetName(
							Convert.ToString(
								reader[StringDecryptor.DecodeString(-538658287)],
								CultureInfo.InvariantCulture));
						retVal.Add(category);
					}
				}
			}
		}

		return retVal;
	}

	/// <summary>
	/// Loads one product group by id and throws ArgumentOutOfRangeException when no row matches, so
	/// callers never receive null.
	/// </summary>
	[ParameterValidation]
	public static ShoppingItem GetCategory(int categoryId)
	{
		ShoppingItem retVal;

		using (var connection = new SqlCeConnection(MetadataCache.GetConnectionString()))
		{
			connection.Open();

			using (var command = connection.CreateCommand())
			{
				command.CommandText = QueryStrings.GetProductGroupName();
				command.Parameters.Add(StringDecryptor.DecodeString(-538658303), categoryId);

				using (var reader = command.ExecuteReader())
				{
					// Only the first row is read; if the query returned several rows for one id,
					// the rest would be ignored.
					if (!reader.Read())
						throw new ArgumentOutOfRangeException(
							StringDecryptor.DecodeString(-538658197),
							StringDecryptor.DecodeString(-538658218));

					retVal = new ShoppingItem();
					// The id is taken from the argument rather than read back, since the query is
					// filtered on it.
					retVal.SetId(categoryId);
					retVal.SetName(
						Convert.ToString(
							reader[StringDecryptor.DecodeString(-538658287)],
							CultureInfo.InvariantCulture));
				}
			}
		}

		return retVal;
	}

	/// <summary>
	/// Inserts a group by name, then reads the generated key on the same connection and stores it
	/// through SetId.
	/// </summary>
	[ParameterValidation]
	public static void SaveCategory(ShoppingItem category)
	{
		using (var connection = new SqlCeConnection(MetadataCache.GetConnectionString()))
		{
			connection.Open();

			using (var command = connection.CreateCommand())
			{
				command.CommandText = QueryStrings.GetInsertProductGroup();
				command.Parameters.Add(StringDecryptor.DecodeString(-538658137), category.GetName());
				command.ExecuteNonQuery();
			}

			// A second command is needed because the insert and the identity lookup are separate
			// statements.
			using (var command = connection.CreateCommand())
			{
				command.CommandText = QueryStrings.GetLastInsertId();
				category.SetId(
					Convert.ToInt32(
						command.ExecuteScalar(),
						CultureInfo.InvariantCulture));
			}
		}
	}

	/// <summary>
	/// Renames the group with the given id; the affected-row count is ignored, so an unknown id is
	/// a silent no-op.
	/// </summary>
	[ParameterValidation]
	public static void UpdateCategory(ShoppingItem category)
	{
		using (var connection = new SqlCeConnection(MetadataCache.GetConnectionString()))
		{
			connection.Open();

			using (var command = connection.CreateCommand())
			{
				command.CommandText = QueryStrings.GetUpdateProductGroup();
				command.Parameters.Add(StringDecryptor.DecodeString(-538658303), category.GetId());
				command.Parameters.Add(StringDecryptor.DecodeString(-538658137), category.GetName());
				command.ExecuteNonQuery();
			}
		}
	}

	/// <summary>
	/// Deletes a group by id, throwing the same exception and messages as GetCategory when nothing
	/// matched.
	/// </summary>
	[ParameterValidation]
	public static void DeleteCategory(int categoryId)
	{
		using (var connection = new SqlCeConnection(MetadataCache.GetConnectionString()))
		{
			connection.Open();

			using (var command = connection.CreateCommand())
			{
				command.CommandText = QueryStrings.GetDeleteProductGroup();
				command.Parameters.Add(StringDecryptor.DecodeString(-538658303), categoryId);

				if (command.ExecuteNonQuery() == 0)
					throw new ArgumentOutOfRangeException(
						StringDecryptor.DecodeString(-538658197),
						StringDecryptor.DecodeString(-538658218));
			}
		}
	}

	/// <summary>
	/// Lists the products of one group; the query is filtered on the group's id, so the passed
	/// object must already carry a stored id.
	/// </summary>
	[ParameterValidation]
	public static IEnumerable<ImportedItem> GetProductsByCategory(ShoppingItem category)
	{
		var retVal = new List<ImportedItem>();

		using (var connection = new SqlCeConnection(MetadataCache.GetConnectionString()))
		{
			connection.Open();

			using (var command = connection.CreateCommand())
			{
				command.CommandText = QueryStrings.GetProductGroupProducts();
				command.Parameters.Add(
					StringDecryptor.DecodeString(-538658303),
					category.GetId());

				using (var reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						// Every product built here references the same category instance passed
						// in, not a fresh copy per row.
						var product = new ImportedItem(category);
						// The product id is read through the same column key that entry queries
						// use for their nullable product id, but here it is converted without a
						// DBNull check.
						product.SetId(
							Convert.ToInt32(
								reader[StringDecryptor.DecodeString(-538657944)],
								CultureInfo.InvariantCulture));
						product.SetName(
							Convert.ToString(
								reader[StringDecryptor.DecodeString(-538658154)],
								CultureInfo.InvariantCulture));
						retVal.Add(product);
					}
				}
			}
		}

		return retVal;
	}

	/// <summary>
	/// Inserts a product under its group's id, then writes the generated key back into the product
	/// object.
	/// </summary>
	[ParameterValidation]
	public static void SaveProduct(ImportedItem product)
	{
		using (var connection = new SqlCeConnection(MetadataCache.GetConnectionString()))
		{
			connection.Open();

			using (var command = connection.CreateCommand())
			{
				command.CommandText = QueryStrings.GetInsertProduct();
				// The group id comes from the product's associated ShoppingItem, so that item must
				// hold a stored id before saving.
				command.Parameters.Add(StringDecryptor.DecodeString(-538658303), product.GetShoppingItem().GetId());
				command.Parameters.Add(StringDecryptor.DecodeString(-538658172), product.GetName());
				command.ExecuteNonQuery();
			}

			using (var command = connection.CreateCommand())
			{
				command.CommandText = QueryStrings.GetLastInsertId();
				product.SetId(
					Convert.ToInt32(
						command.ExecuteScalar(),
						CultureInfo.InvariantCulture));
			}
		}
	}

	/// <summary>
	/// Updates a product's group and name by its id; no row-count check is made.
	/// </summary>
	[ParameterValidation]
	public static void UpdateProduct(ImportedItem product)
	{
		using (var connection = new SqlCeConnection(MetadataCache.GetConnectionString()))
		{
			connection.Open();

			using (var command = connection.CreateCommand())
			{
				command.CommandText = QueryStrings.GetUpdateProduct();
				// The product id is bound under the same parameter name that entry commands use
				// for their product id.
				command.Parameters.Add(StringDecryptor.DecodeString(-538657884), product.GetId());
				command.Parameters.Add(StringDecryptor.DecodeString(-538658303), product.GetShoppingItem().GetId());
				command.Parameters.Add(StringDecryptor.DecodeString(-538658172), product.GetName());
				command.ExecuteNonQuery();
			}
		}
	}

	/// <summary>
	/// Deletes a product by id and throws ArgumentOutOfRangeException when zero rows were affected.
	/// </summary>
	[ParameterValidation]
	public static void DeleteProduct(int productId)
	{
		using (var connection = new SqlCeConnection(MetadataCache.GetConnectionString()))
		{
			connection.Open();

			using (var command = connection.CreateCommand())
			{
				command.CommandText = QueryStrings.GetDeleteProduct();
				command.Parameters.Add(StringDecryptor.DecodeString(-538657884), productId);

				if (command.ExecuteNonQuery() == 0)
					throw new ArgumentOutOfRangeException(
						StringDecryptor.DecodeString(-538658063),
						StringDecryptor.DecodeString(-538658079));
			}
		}
	}

	/// <summary>
	/// Returns shops as ValidatedItem objects with id and name, read with shop-specific column
	/// keys.
	/// </summary>
	[ParameterValidation]
	public static IEnumerable<ValidatedItem> GetStores()
	{
		var retVal = new List<ValidatedItem>();

		using (var connection = new SqlCeConnection(MetadataCache.GetConnectionString()))
		{
			connection.Open();

			using (var command = connection.CreateCommand())
			{
				command.CommandText = QueryStrings.GetShops();

				using (var reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						var store = new ValidatedItem();
						store.SetId(
							Convert.ToInt32(
								reader[StringDecryptor.DecodeString(-538657481)],
								CultureInfo.InvariantCulture));
						store.SetName(
							Convert.ToString(
								reader[StringDecryptor.DecodeString(-538657494)],
								CultureInfo.InvariantCulture));
						retVal.Add(store);
					}
				}
			}
		}

		return retVal;
	}

	/// <summary>
	/// Inserts a shop by name and then assigns the generated key to the passed object through a
	/// second command on the same connection.
	/// </summary>
	[ParameterValidation]
	public static void SaveStore(ValidatedItem store)
	{
		using (var connection = new SqlCeConnection(MetadataCache.GetConnectionString()))
		{
			connection.Open();

			using (var command = connection.CreateCommand())
			{
				command.CommandText = QueryStrings.GetInsertShop();
				command.Parameters.Add(StringDecryptor.DecodeString(-538657509),
									   store.GetName());
				command.ExecuteNonQuery();
			}

			using (var command = connection.CreateCommand())
			{
				command.CommandText = QueryStrings.GetLastInsertId();
				store.SetId(
					Convert.ToInt32(
						command.ExecuteScalar(),
						CultureInfo.InvariantCulture));
			}
		}
	}

	/// <summary>
	/// Renames the shop with the given id; an id with no matching row is not reported.
	/// </summary>
	[ParameterValidation]
	public static void UpdateStore(ValidatedItem store)
	{
		using (var connection = new SqlCeConnection(MetadataCache.GetConnectionString()))
		{
			connection.Open();

			using (var command = connection.CreateCommand())
			{
				command.CommandText = QueryStrings.GetUpdateShop();
				command.Parameters.Add(StringDecryptor.DecodeString(-538657525),
									   store.GetId());
				command.Parameters.Add(StringDecryptor.DecodeString(-538657509),
									   store.GetName());
				command.ExecuteNonQuery();
			}
		}
	}

	/// <summary>
	/// Deletes a shop by id, turning zero affected rows into ArgumentOutOfRangeException.
	/// </summary>
	[ParameterValidation]
	public static void DeleteStore(int storeId)
	{
		using (var connection = new SqlCeConnection(MetadataCache.GetConnectionString()))
		{
			connection.Open();

			using (var command = connection.CreateCommand())
			{
				command.CommandText = QueryStrings.GetDeleteShop();
				// The shop id placeholder is shared with UpdateStore and the link commands below.
				command.Parameters.Add(StringDecryptor.DecodeString(-538657525), storeId);

				if (command.ExecuteNonQuery() == 0)
					throw new ArgumentOutOfRangeException(
						StringDecryptor.DecodeString(-538657411),
						StringDecryptor.DecodeString(-538657424));
			}
		}
	}

	/// <summary>
	/// Returns one pair per product linked to the shop, each product carrying its full group
	/// object.
	/// </summary>
	[ParameterValidation]
	public static IEnumerable<ItemPair> GetStoreProductEntries(ValidatedItem store)
	{
		var retVal = new List<ItemPair>();

		using (var connection = new SqlCeConnection(MetadataCache.GetConnectionString()))
		{
			connection.Open();

			using (var command = connection.CreateCommand())
			{
				command.CommandText = QueryStrings.GetShopProducts();
				command.Parameters.Add(StringDecryptor.DecodeString(-538657525), store.GetId());

				using (
					var reader = command.ExecuteReader())
				{
					// Caches groups by id for the duration of this call so repeated group ids
					// trigger only one lookup each.
					Dictionary<int, ShoppingItem> categories = new Dictionary<int, ShoppingItem>();

					while (reader.Read())
					{
						var categoryId =
							Convert.ToInt32(
								reader[StringDecryptor.DecodeString(-538658266)],
								CultureInfo.InvariantCulture);

						// GetCategory opens a second connection while this reader is still open.
						// For rows with group ids 3, 3, 5 it is called twice, and a missing group
						// throws, aborting the whole call.
						if (!categories.ContainsKey(categoryId))
						{
							var category = GetCategory(categoryId);
							categories.Add(categoryId, category);
						}

						// Products of the same group share one cached ShoppingItem instance, so
						// changing it through one product affects the others.
						var product = new ImportedItem(categories[categoryId]);
						product.SetId(
							Convert.ToInt32(
								reader[StringDecryptor.DecodeString(-538657944)],
								CultureInfo.InvariantCulture));
						product.SetName(
							Convert.ToString(
								reader[StringDecryptor.DecodeString(-538658154)],
								CultureInfo.InvariantCulture));
						// Each pair holds the store argument itself, not a reloaded copy.
						retVal.Add(new ItemPair(store, product));
					}
				}
			}
		}
		return retVal;
	}

	/// <summary>
	/// Adds a shop-product link row; duplicate or invalid ids are left to the database and query
	/// text to handle.
	/// </summary>
	[ParameterValidation]
	public static void LinkProductToStore(int storeId, int productId)
	{
		using (var connection = new SqlCeConnection(MetadataCache.GetConnectionString()))
		{
			connection.Open();

			using (var command = connection.CreateCommand())
			{
				command.CommandText = QueryStrings.GetLinkProductToShop();
				command.Parameters.Add(StringDecryptor.DecodeString(-538657525), storeId);
				command.Parameters.Add(StringDecryptor.DecodeString(-538657884), productId);
				command.ExecuteNonQuery();
			}
		}
	}

	/// <summary>
	/// Removes a single shop-product link; a pair that was not linked affects zero rows and raises
	/// no error.
	/// </summary>
	[ParameterValidation]
	public static void UnlinkProductFromStore(int storeId, int productId)
	{
		using (var connection = new SqlCeConnection(MetadataCache.GetConnectionString()))
		{
			connection.Open();

			using (var command = connection.CreateCommand())
			{
				command.CommandText = QueryStrings.GetUnlinkProductFromShop();
				command.Parameters.Add(StringDecryptor.DecodeString(-538657525), storeId);
				command.Parameters.Add(StringDecryptor.DecodeString(-538657884), productId);
				command.ExecuteNonQuery();
			}
		}
	}

	/// <summary>
	/// Removes every link for the shop in one statement, leaving the shop and products themselves
	/// in place.
	/// </summary>
	[ParameterValidation]
	public static void ClearStoreProducts(ValidatedItem store)
	{
		using (var connection = new SqlCeConnection(MetadataCache.GetConnectionString()))
		{
			connection.Open();

			using (var command = connection.CreateCommand())
			{
				command.CommandText = QueryStrings.GetUnlinkShopProducts();
				command.Parameters.Add(StringDecryptor.DecodeString(-538657525), store.GetId());
				command.ExecuteNonQuery();
			}
		}
	}

	/// <summary>
	/// Loads all settings into a key-value dictionary, converting both columns with
	/// Convert.ToString.
	/// </summary>
	[ParameterValidation]
	public static IDictionary<string, string> GetSettings()
	{
		var retVal = new Dictionary<string, string>();

		using (var connection = new SqlCeConnection(MetadataCache.GetConnectionString()))
		{
			connection.Open();

			using (var command = connection.CreateCommand())
			{
				command.CommandText = QueryStrings.GetSettings();

				using (var reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						var key = Convert.ToString(
							reader[StringDecryptor.DecodeString(-538657463)],
							CultureInfo.InvariantCulture);
						var value = Convert.ToString(
							reader[StringDecryptor.DecodeString(-538657352)],
							CultureInfo.InvariantCulture);
						// Dictionary.Add throws ArgumentException if the query returns the same
						// key twice, so keys must be unique in the result.
						retVal.Add(key, value);
					}
				}
			}
		}

		return retVal;
	}

	/// <summary>
	/// Inserts a new setting row; changing an existing key goes through UpdateSetting instead, so
	/// the caller must know which case applies, for instance by checking the dictionary from
	/// GetSettings.
	/// </summary>
	[ParameterValidation]
	public static void SaveSetting(string key, string value)
	{
		using (var connection = new SqlCeConnection(MetadataCache.GetConnectionString()))
		{
			connection.Open();

			using (var command = connection.CreateCommand())
			{
				command.CommandText = QueryStrings.GetInsertSetting();
				command.Parameters.Add(StringDecryptor.DecodeString(-538657371), key);
				command.Parameters.Add(StringDecryptor.DecodeString(-538657389), value);
				command.ExecuteNonQuery();
			}
		}
	}

	/// <summary>
	/// Writes a new value for an existing key without checking the affected-row count, so updating
	/// an absent key stores nothing.
	/// </summary>
	[ParameterValidation]
	public static void UpdateSetting(string key, string value)
	{
		using (var connection = new SqlCeConnection(MetadataCache.GetConnectionString()))
		{
			connection.Open();

			using (var command = connection.CreateCommand())
			{
				command.CommandText = QueryStrings.GetUpdateSetting();
				command.Parameters.Add(StringDecryptor.DecodeString(-538657371), key);
				command.Parameters.Add(StringDecryptor.DecodeString(-538657389), value);
				command.ExecuteNonQuery();
			}
		}
	}
}
