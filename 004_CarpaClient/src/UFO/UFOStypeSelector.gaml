<Form>
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="StypeID" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
