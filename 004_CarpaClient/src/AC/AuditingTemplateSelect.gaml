<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="lblTitle" />
  <TextLabel Name="stypename" />
  <cc:FXGrid Name="grid" />
  <Button Name="__button1" Text="DoSelect" />
</Form>
