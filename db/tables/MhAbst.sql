CREATE TABLE MhAbst (
  sano VARCHAR(3),
  mhcode VARCHAR(4),
  mgross BIGINT,
  mtrans BIGINT,
  mcash BIGINT,
  mvoc BIGINT,
  mtotal BIGINT
);
