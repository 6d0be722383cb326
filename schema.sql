-- The member features that the front allows: one row, 0 = No (or "Add new member"), 1 = Yes (or "Activate from exist member").
CREATE TABLE memberfrontfeature (
    AddNewOrActivatedMember int NOT NULL DEFAULT 0,
    ReNewMember int NOT NULL DEFAULT 0,
    CancelActivateMember int NOT NULL DEFAULT 0,
    CanEditMember int NOT NULL DEFAULT 0,
    AllowEditExpireDate int NOT NULL DEFAULT 0,
    RetrieveFromHQ_UDD int NOT NULL DEFAULT 0,
    RetrieveFromHQ_HistoryChangeMember int NOT NULL DEFAULT 0
);
