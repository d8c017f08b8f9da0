<Form>
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <Button Name="__button1" Text="Same pattern as the other query screens" />
</Form>
