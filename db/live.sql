-- Stand-in for the ERP's sign-in, which is another program and is not part of this project:
-- the live block it would hand ADMIN on signing in. Open the screen with ?ZZLiveBlock=<it>.
INSERT INTO ZZLIVE VALUES ('LB7F3A9C2E5B1D4086', 'ADMIN', 'EN');
