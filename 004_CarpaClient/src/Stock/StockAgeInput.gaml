<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="enddate" DataField="enddate" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="ktypeFullName" />
  <XWSelectorEdit Name="ptypecategory" />
  <XWSelectorEdit Name="ptypeFullName" />
  <RadioButton Name="rdoByStock" Text="Same enabling rules as DefaultColumnData" />
  <RadioButton Name="rdoByStype" Text="Same enabling rules as DefaultColumnData" />
  <RadioButton Name="rdoByCompany" Text="Same enabling rules as DefaultColumnData" />
  <NumberEdit Name="d2" />
  <NumberEdit Name="d3" />
  <NumberEdit Name="d4" />
  <NumberEdit Name="d5" />
  <NumberEdit Name="d6" />
  <NumberEdit Name="d7" />
  <NumberEdit Name="d8" />
  <NumberEdit Name="d9" />
  <NumberEdit Name="d10" />
  <NumberEdit Name="d11" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="修改记录" />
</Form>
