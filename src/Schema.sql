-- The host's local database tables that ClassLib writes the member and its group into.
CREATE TABLE MemberGroup (
  MemberGroupID INT NOT NULL PRIMARY KEY,
  MemberGroupName VARCHAR(100),
  Deleted TINYINT NOT NULL DEFAULT 0
);

CREATE TABLE Members (
  MemberID INT NOT NULL PRIMARY KEY,
  MemberGroupID INT,
  MemberCode VARCHAR(50),
  MemberFirstName VARCHAR(200),
  MemberProvince INT,
  MemberTelephone VARCHAR(50),
  MemberMobile VARCHAR(50),
  MemberEmail VARCHAR(100),
  InputDate DATETIME,
  InputBy INT,
  UpdateDate DATETIME,
  UpdateBy INT,
  Deleted TINYINT NOT NULL DEFAULT 0
);
