<Form>
  <HiddenField Name="btypelx" />
  <DateEdit Name="tstartdate" />
  <DateEdit Name="tenddate" />
  <HPanel Name="HStype" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="btypeFullName" />
  <XWSelectorEdit Name="ptypeFullName" />
  <XWSelectorEdit Name="etypeFullName" />
  <SelectorEdit Name="sbillType" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
