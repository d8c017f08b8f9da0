<Form>
  <HPanel Name="stypePanel" />
  <DateEdit Name="date" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
