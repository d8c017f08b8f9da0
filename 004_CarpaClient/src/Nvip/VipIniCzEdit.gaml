<Form>
  <NumberEdit Name="qccz" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
