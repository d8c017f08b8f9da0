<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="KTypeId" />
  <XWSelectorEdit Name="ptypecategory" />
  <RadioButton Name="rdoByStock" Text="Same enablement rules as the scheme restore" />
  <RadioButton Name="rdoByStype" Text="Same enablement rules as the scheme restore" />
  <RadioButton Name="rdoByCompany" Text="Same enablement rules as the scheme restore" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
